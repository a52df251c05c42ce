/*
 * Presenter that coordinates the step-by-step workflow. It holds one settable presenter for each
 * stage: choosing and downloading items, showing them, data setup, sort setup, transfer detail,
 * upload result and check result. StartView and OnContinueLastOperation both take a StepEnum
 * naming the stage. OnRestart starts over, and LastOpeView is the control currently in use.
 */
using Renrafen.Tool.UploadMoGuJie.IDao;
using Renrafen.Tool.UploadMoGuJie.IService;
using Renrafen.Tool.UploadMoGuJie.DbEntity;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.UploadMoGuJie.IPresenter
{
    /// <summary>
    /// OperatePresenter 的接口（成员取自实现类）
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        IChooseItemPresenter ChooseItemsPresenter { get; set; }

        /// <summary>
        /// The Presrnter spelling matches the IDownloadItemsPresrnter type name and has to be kept
        /// when this property is referenced.
        /// </summary>
        IDownloadItemsPresrnter DownloadItemsPresrnter { get; set; }

        IShowDownloadItemsPresenter ShowDownloadItemsPresenter { get; set; }

        IDataSetPresenter DataSetPresenter { get; set; }

        ISetTransSortPresenter SetTransSortPresenter { get; set; }

        IMogujieTransDetailResultPresenter MogujieTransDetailResultPresenter { get; set; }

        IMGJUploadResultPresenter MGJUploadResultPresenter { get; set; }

        IMGJCheckItemResultPresenter MGJCheckItemResultPresenter { get; set; }

        /// <summary>
        /// 开始操作
        /// </summary>
        void StartView(StepEnum stepEnum);

        /// <summary>
        /// 继续上次的操作
        /// </summary>
        void OnContinueLastOperation(StepEnum stepEnum);

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 获取使用中的视图
        /// </summary>
        UserControl LastOpeView { get; }
    }
}
