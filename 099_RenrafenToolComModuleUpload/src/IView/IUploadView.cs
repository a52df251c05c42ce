/*
 * Upload view contract that holds its presenter and hosts whichever progress bar or result
 * UserControl it is given.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface IUploadView:IViewBase
    {
        IUploadPresenter Presenter { get; set; }
        void ShowProcessBar(UserControl progressBarView);
        void ShowUploadResult(UserControl uploadResultView);
    }
}
