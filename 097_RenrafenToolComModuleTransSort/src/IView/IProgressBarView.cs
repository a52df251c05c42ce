/*
 * View contract for the progress bar; it mirrors the presenter's InitialView and
 * SetCurrentProgress and holds a back-reference to that presenter.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.IView
{
    interface IProgressBarView : IViewBase
    {
        IPresenter.IProgressBarPresenter Presenter { get; set; }

        void InitialView(string taskInfo, int maxValue, int minValue);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
