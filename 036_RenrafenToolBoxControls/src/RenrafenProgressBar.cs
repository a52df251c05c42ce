using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 进度条：the task caption above a progress bar, with the current step's text and the
    /// count "current/max" below it.
    /// </summary>
    public class RenrafenProgressBar : XtraUserControl
    {
        private Label lblTaskInfo;
        private ProgressBar progressBar;
        private Label lblProgressInfo;
        private Label lblCount;

        public RenrafenProgressBar()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTaskInfo = new Label();
            this.progressBar = new ProgressBar();
            this.lblProgressInfo = new Label();
            this.lblCount = new Label();
            this.SuspendLayout();
            this.lblTaskInfo.Dock = DockStyle.Top;
            this.lblTaskInfo.Height = 20;
            this.lblTaskInfo.Name = "lblTaskInfo";
            this.progressBar.Dock = DockStyle.Top;
            this.progressBar.Height = 20;
            this.progressBar.Name = "progressBar";
            this.lblCount.Dock = DockStyle.Right;
            this.lblCount.Width = 90;
            this.lblCount.TextAlign = ContentAlignment.TopRight;
            this.lblCount.Name = "lblCount";
            this.lblProgressInfo.Dock = DockStyle.Fill;
            this.lblProgressInfo.Name = "lblProgressInfo";
            // Fill first, then the edges docked before it (the last added docks first).
            this.Controls.Add(this.lblProgressInfo);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblTaskInfo);
            this.Name = "RenrafenProgressBar";
            this.Size = new Size(400, 62);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts a task: its caption and the range of the bar, which starts at minValue.
        /// </summary>
        public void Initial(string taskInfo, int maxValue, int minValue)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string, int, int>(Initial), taskInfo, maxValue, minValue);
                return;
            }
            if (maxValue < minValue)
            {
                maxValue = minValue;
            }
            this.lblTaskInfo.Text = taskInfo;
            this.progressBar.Minimum = minValue;
            this.progressBar.Maximum = maxValue;
            this.progressBar.Value = minValue;
            this.lblProgressInfo.Text = string.Empty;
            ShowCount();
        }

        /// <summary>
        /// Moves the bar to currentValue (kept within the range) and shows the step's text.
        /// </summary>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, string>(SetCurrentProgress), currentValue, currentProgressInfo);
                return;
            }
            this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, currentValue));
            this.lblProgressInfo.Text = currentProgressInfo;
            ShowCount();
        }

        /// <summary>
        /// As the two-argument form, also changing the maximum and the task caption.
        /// </summary>
        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int, int, string, string>(SetCurrentProgress), maxValue, currentValue, currentProgressInfo, taskInfo);
                return;
            }
            this.progressBar.Maximum = Math.Max(this.progressBar.Minimum, maxValue);
            this.lblTaskInfo.Text = taskInfo;
            SetCurrentProgress(currentValue, currentProgressInfo);
        }

        private void ShowCount()
        {
            this.lblCount.Text = this.progressBar.Value + "/" + this.progressBar.Maximum;
        }
    }
}
