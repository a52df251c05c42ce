/*
 * Upload progress view: InitialProgressBar takes the maximum count and a label, and
 * ShowCurrentProgress takes OneKeyProgressBarViewEntity snapshots from the Upload namespace.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface INewUploadProgressBarView : IViewBase
    {
        void ShowView();

        void InitialProgressBar(int maxCount, string progressInfo);

        void ShowCurrentProgress(OneKeyProgressBarViewEntity viewEntity);

        INewUploadProgressBarPresenter Presenter { get; set; }

    }
}
