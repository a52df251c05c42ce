/*
 * Contract for a plain progress view: set the task text and range once, then advance the current
 * value with a message.
 */
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IProgressBarView : IViewBase
    {
        IProgressBarPresenter ProgressBarPresenter { get; set; }
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
