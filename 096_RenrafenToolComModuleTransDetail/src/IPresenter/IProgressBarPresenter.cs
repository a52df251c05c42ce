/*
 * Declares a progress bar presenter contract: InitialView sets the task text and range, and
 * SetCurrentProgress reports a value with text.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.IPresenter
{
    internal interface IProgressBarPresenter : ICommonPresenterBase, IPresenterBase
    {
        UserControl ProgressBarView { get; }
        /// <summary>
        /// Note that the maximum comes before the minimum in the parameter order.
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
