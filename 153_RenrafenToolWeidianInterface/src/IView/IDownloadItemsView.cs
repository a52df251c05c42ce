/*
 * Declares the progress view used while items download. It has a settable presenter, a method to
 * show it, a call that sets the progress bar's maximum count, and a call that shows each progress
 * entity.
 */
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 下载宝贝进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        IDownloadItemsPresrnter Presenter { get; set; }

        void ShowView();

        void InitialProgressBar(int maxCount);

        void ShowCurrentProgress(VDProgressBarViewEntity viewEntity);
    }
}
