/*
 * Progress view with the same two PhotoBarViewEntity methods as IExportProPhotoView, paired with
 * IIsUseShortUrlProgressPresenter.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface IIsUseShortUrlProgressView :IViewBase
    {
        IIsUseShortUrlProgressPresenter Presenter { get; set; }

        void InitialAndShow(PhotoBarViewEntity viewEntity);

        void ShowCurrentProgress(PhotoBarViewEntity viewEntity);
    }
}
