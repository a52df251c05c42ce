/*
 * Declares the progress page for downloading items: a presenter is attached, the page is shown,
 * and the bar is set to the item total, then updated per batch and per progress report.
 */
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadOneKey.IView
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        /// <summary>
        /// The presenter this page belongs to, which exposes Start, StopDownLoad and the page
        /// itself as a UserControl.
        /// </summary>
        IDownloadItemsPresrnter Presenter { get; set; }

        /// <summary>
        /// Takes no data, so the bar's total is set separately through InitialProgressBar.
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化进度条（商品总数）
        /// </summary>
        void InitialProgressBar(int maxCount);

        /// <summary>
        /// 开始下载一批商品（本批数量）
        /// </summary>
        void AddBatchCount(int batchCount);

        /// <summary>
        /// 一批商品下载结束
        /// </summary>
        void SetMinCount();

        /// <summary>
        /// 显示当前下载进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);
    }
}
