/*
 * View contract for the main conversion screen, which hosts a progress-bar control and a result
 * control, both supplied as UserControls.
 */
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.IView
{
    public interface ITransSortView : IViewBase
    {
        IPresenter.ITransSortPresenter Presenter { get; set; }

        void ShowProcessBar(UserControl progressBarView);

      
        void ShowTransSortResult(UserControl transSortResultView);

    }
}
