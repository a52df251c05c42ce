/*
 * Contract for the page that shows download progress for shop items. The presenter is set through
 * DownloadItemListPresenter, pushes progress with SetCurrentProgress, and calls
 * DownloadViewDispose when the page is no longer needed.
 */
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IView
{
    /// <summary>
    /// 下载店铺商品进度视图接口
    /// </summary>
    public interface IDownloadItemListView : IViewBase
    {
        IDownloadItemListPresenter DownloadItemListPresenter { get; set; }

        /// <summary>
        /// 显示当前下载进度
        /// </summary>
        void SetCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 释放视图
        /// </summary>
        void DownloadViewDispose();
    }
}
