/*
 * Upload result page that hosts the WinForms UserControl passed to ShowView.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    public interface INewUploadResultView : IViewBase
    {
        INewUploadResultPresenter NewUploadResultPresenter { get; set; }

        void ShowView(UserControl uploadCtl);
    }
}
