/*
 * View for download progress; InitialProgressBar sets the maximum count, and ShowCurrentProgress
 * reports progress through a MogujieProgressBarViewEntity.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        IDownloadItemsPresrnter Presenter { get; set; }

        void ShowView();

        void InitialProgressBar(int maxCount);

        void ShowCurrentProgress(MogujieProgressBarViewEntity viewEntity);
    }
}
