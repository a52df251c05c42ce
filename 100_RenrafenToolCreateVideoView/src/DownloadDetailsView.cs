/*
 * Download step of the wizard. The presenter drives the bar through SetProgressBar and calls
 * ShowResult when finished, and only ShowResult enables Next. SetProgressBar and ShowResult
 * marshal onto the UI thread; InitialProgressBar does not, so it must be called on the UI thread.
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
    /// 下载商品详情：进度和下载结果
    /// </summary>
    public class DownloadDetailsView : XtraUserControl, IDownloadDetailsView
    {
        private LabelControl lblTitle;
        private ProgressBar progressBar;
        private LabelControl lblInfo;
        private SimpleButton btnRestart;
        private SimpleButton btnNext;

        public DownloadDetailsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.progressBar = new ProgressBar();
            this.lblInfo = new LabelControl();
            this.btnRestart = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Text = "正在下载商品详情和图片……";
            this.progressBar.Location = new Point(20, 50);
            this.progressBar.Size = new Size(620, 22);
            this.lblInfo.Location = new Point(20, 85);
            this.lblInfo.Size = new Size(620, 20);
            this.lblInfo.Text = string.Empty;
            this.btnRestart.Location = new Point(430, 120);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            this.btnNext.Location = new Point(540, 120);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Enabled = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnNext);
            this.Name = "DownloadDetailsView";
            this.Size = new Size(660, 170);
            this.ResumeLayout(false);
        }

        #region IDownloadDetailsView 成员

        public IDownloadDetailsPresenter DownloadDetailsPresenter { get; set; }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitialProgressBar(int maxValue)
        {
            // Maximum is kept at least 1. Resetting also disables Next again, so a new run cannot
            // move on before ShowResult.
            this.progressBar.Maximum = Math.Max(maxValue, 1);
            this.progressBar.Value = 0;
            this.btnNext.Enabled = false;
        }

        public void SetProgressBar(int value, string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int, string>(SetProgressBar), value, message);
                return;
            }
            // The value is clamped into the bar's range, and a null message clears the label.
            this.progressBar.Value = Math.Max(0, Math.Min(value, this.progressBar.Maximum));
            this.lblInfo.Text = message ?? string.Empty;
        }

        public void ShowResult(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(ShowResult), message);
                return;
            }
            // The bar is filled whatever progress was last reported. This is the only place that
            // enables Next.
            this.progressBar.Value = this.progressBar.Maximum;
            this.lblTitle.Text = "下载完成";
            this.lblInfo.Text = message;
            this.btnNext.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Restart is always available, even while a download is running.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            DownloadDetailsPresenter.OnRestart();
        }

        /// <summary>
        /// Reachable only after ShowResult, because Next starts disabled and InitialProgressBar
        /// disables it again.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            DownloadDetailsPresenter.OnNextStep();
        }
    }
}
