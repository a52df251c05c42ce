/*
 * View contract for editing picture space, which holds a settable presenter reference and can show
 * itself.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface IEditPicSpace:IViewBase
    {
         INewUploadResultPresenter UploadPresenter { get; set; }
        void ShowView();
    }
}
