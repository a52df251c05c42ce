/*
 * Declares the progress presenter contract: a hosted progress control, a call that sets its task
 * text and value range, and a call that reports the current value with a message.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    interface IProgressBarPresenter:ICommonPresenterBase
    {
        UserControl ProgressBarView { get; }
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        void InitialView(string taskInfo, int maxValue, int minValue);
    }
}
