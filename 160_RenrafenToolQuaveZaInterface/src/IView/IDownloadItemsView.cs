/*
 * View contract for download progress: InitialProgressBar sizes the bar by a maximum count, and
 * ShowCurrentProgress reports one step as a progress entity.
 */
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IView
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public interface IDownloadItemsView : IViewBase
    {
        IDownloadItemsPresrnter Presenter { get; set; }

        void ShowView();

        void InitialProgressBar(int maxCount);

        void ShowCurrentProgress(QuaveZaProgressBarViewEntity viewEntity);
    }
}
