using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        IDownloadItemsPresrnter Presenter { get; set; }

        /// <summary>
        /// 初始化进度（商品总数）
        /// </summary>
        void InitialProgressBar(int totalCount);

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 开始一批（一个来源平台）的下载
        /// </summary>
        void AddBatchCount(int count);

        /// <summary>
        /// 一批下载结束
        /// </summary>
        void SetMinCount();

        /// <summary>
        /// 显示当前进度（可在其他线程调用）
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
