using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 进度条的Presenter接口
    /// </summary>
    public interface IVDProgressBarPresenter : IPresenterBase
    {
        /// <summary>
        /// 显示进度页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化进度条
        /// </summary>
        void InitialProgressBar(int maxCount, string progressInfo);

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowCurrentProgress(VDProgressBarViewEntity viewEntity);
    }
}
