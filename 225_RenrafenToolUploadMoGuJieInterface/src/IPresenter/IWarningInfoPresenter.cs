using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// WarningInfoPresenter 的接口（成员取自实现类）
    /// </summary>
    public interface IWarningInfoPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示第一步提示界面
        /// </summary>
        void Start();

        /// <summary>
        /// 下一步
        /// </summary>
        void OnNext();
    }
}
