/*
 * Presenter contract for a progress bar: it exposes its view as a UserControl, sets the task text
 * and range, and then reports progress.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransSort.IPresenter
{
    interface IProgressBarPresenter : ICommonPresenterBase
    {
        UserControl ProgressBarView { get; }

        void InitialView(string taskInfo,int maxValue,int minValue);

        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
