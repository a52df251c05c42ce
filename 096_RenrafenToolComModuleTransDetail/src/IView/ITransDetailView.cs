/*
 * Contract for the main window, which embeds two controls built elsewhere, a progress bar and the
 * result view, both passed as UserControls.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    public interface ITransDetailView : IViewBase
    {
        ITransDetailPresenter TransDetailPresenter { get; set; }
        void ShowProcessBar(UserControl progressBarView);
        void ShowTransDetailResult(UserControl transDetailResultView);
    }
}
