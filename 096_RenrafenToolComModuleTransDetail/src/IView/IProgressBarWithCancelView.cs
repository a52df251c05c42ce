/*
 * Contract for a progress view whose updates repeat the maximum and task text with each value,
 * matching the progress event signature of the cancellable batch service.
 */
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IView
{
    internal interface IProgressBarWithCancelView : IViewBase
    {
        IProgressBarWithCancelPresenter ProgressBarWithCancelPresenter { get; set; }
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskinfo);
    }
}
