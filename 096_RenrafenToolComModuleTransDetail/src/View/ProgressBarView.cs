/*
 * Shows a single progress bar and forwards initialization and progress updates straight to it. It
 * holds no state of its own apart from the presenter reference, which is assigned from outside.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal partial class ProgressBarView : XtraUserControl, IProgressBarView, IViewBase
    {
        public ProgressBarView()
        {
            this.InitializeComponent();
        }


        #region IProgressBarView 成员

        public IProgressBarPresenter ProgressBarPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the task text and the range to the bar in one call.
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前任务进度条
        /// </summary>
        /// <param name="currentValue">当前值</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            // Only the value and its text go to the bar, so the range stays as InitialView last
            // set it.
            this.renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        #endregion
    }
}
