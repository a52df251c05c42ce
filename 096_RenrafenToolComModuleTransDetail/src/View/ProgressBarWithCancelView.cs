/*
 * Shows a progress bar beside a cancel button. Display calls go straight to the bar, while the
 * button first asks the user to confirm and only then tells the presenter to stop.
 * ProgressBarWithCancelPresenter has to be assigned before the button can be clicked, because the
 * click handler calls Stop on it directly.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    internal partial class ProgressBarWithCancelView : XtraUserControl, IProgressBarWithCancelView, IViewBase
    {
        public ProgressBarWithCancelView()
        {
            this.InitializeComponent();
        }

        #region IProgressBarWithCancelView 成员

        public IProgressBarWithCancelPresenter ProgressBarWithCancelPresenter { get; set; }

        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            // The second button, Cancel, is the default, so pressing Enter closes the prompt
            // without stopping.
            System.Windows.Forms.DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show("取消生成后，尚未生成手机详情的商品将不会继续生成。" + Environment.NewLine + Environment.NewLine +"您确定要取消吗？", "提示信息",
MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.OK)
            {
                // Any result other than OK, including closing the dialog, skips Stop.
                ProgressBarWithCancelPresenter.Stop();
            }
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <param name="currentValue">当前值</param>
        /// <param name="taskinfo">状态信息</param>
        public void SetCurrentProgress(int maxValue,int currentValue, string currentProgressInfo, string taskinfo)
        {
            // Unlike the plain progress view, each update here carries a maximum and task text
            // along with the value.
            this.renrafenProgressBar.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskinfo);
        }

        #endregion
    }
}
