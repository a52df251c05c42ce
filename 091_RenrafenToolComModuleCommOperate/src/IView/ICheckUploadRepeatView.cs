/*
 * View contract for the upload repeat check, holding its presenter and a ShowView call.
 */
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface ICheckUploadRepeatView : IViewBase
    {
       ICheckUploadRepeatPresenter Presenter { get; set; }
        void ShowView();
    }
}
