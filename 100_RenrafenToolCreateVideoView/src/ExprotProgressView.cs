/*
 * Shows export progress with a bar and a "done/total" label. InitialProgressBar and SetProgressBar
 * can be called from a worker thread, because each re-invokes itself on the UI thread when needed.
 * ShowView stores the presenter and displays the control in the tool view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 正在导出主图视频的进度（可在工作线程上调用）
    /// </summary>
    public class ExprotProgressView : XtraUserControl, IExprotProgressView
    {
        private LabelControl lblTitle;
        private ProgressBar progressBar;
        private LabelControl lblInfo;
        private IExprotProgressPresenter _presenter;

        public ExprotProgressView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.progressBar = new ProgressBar();
            this.lblInfo = new LabelControl();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Text = "正在导出主图视频……";
            this.progressBar.Location = new Point(20, 50);
            this.progressBar.Size = new Size(620, 22);
            this.lblInfo.Location = new Point(20, 85);
            this.lblInfo.Size = new Size(620, 20);
            this.lblInfo.Text = string.Empty;

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInfo);
            this.Name = "ExprotProgressView";
            this.Size = new Size(660, 120);
            this.ResumeLayout(false);
        }

        #region IExprotProgressView 成员

        public void ShowView(IExprotProgressPresenter presenter)
        {
            _presenter = presenter;
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitialProgressBar(int maxValue)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this same method with the same
                // argument, and then this call returns.
                this.Invoke(new Action<int>(InitialProgressBar), maxValue);
                return;
            }
            // Keeps Maximum at least 1. With maxValue 0 the bar gets Maximum 1, while the label
            // still reads "0/0".
            this.progressBar.Maximum = Math.Max(maxValue, 1);
            this.progressBar.Value = 0;
            this.lblInfo.Text = "0/" + maxValue;
        }

        public void SetProgressBar(int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(SetProgressBar), value);
                return;
            }
            // The bar is clamped to 0..Maximum, but the label shows the raw value. So 12 with
            // Maximum 10 fills the bar and reads "12/10".
            this.progressBar.Value = Math.Max(0, Math.Min(value, this.progressBar.Maximum));
            this.lblInfo.Text = value + "/" + this.progressBar.Maximum;
        }

        #endregion
    }
}
