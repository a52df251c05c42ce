/*
 * Shows the detail download progress and lets the user stop it, then go back or move on once it
 * ends. ShowView puts the buttons into their running state with only Stop enabled, ShowProgress
 * updates the bar and label during the download, and ShowEnd switches to the finished state. As an
 * IStop it reports the DownLoad step, and both its Stop method and the Stop button call the
 * presenter's OnStop, so the presenter must be set first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ShopCopy.Common;
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.Tool.ShopCopy.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ShopCopy.View
{
    /// <summary>
    /// 下载商品详情：进度、停止，结束后上一步或下一步（选择要复制到的店铺）
    /// </summary>
    public class DownloadDetailsView : XtraUserControl, IDownloadDetailsView, IStop
    {
        private LabelControl lblTitle;
        private ProgressBar progressBar;
        private LabelControl lblProgress;
        private SimpleButton btnStop;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;

        public DownloadDetailsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.progressBar = new ProgressBar();
            this.lblProgress = new LabelControl();
            this.btnStop = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(400, 20);
            this.lblTitle.Text = "第三步：下载商品详情";

            this.progressBar.Location = new Point(20, 55);
            this.progressBar.Size = new Size(600, 22);

            this.lblProgress.Location = new Point(20, 85);
            this.lblProgress.Size = new Size(600, 20);

            this.btnStop.Location = new Point(20, 120);
            this.btnStop.Size = new Size(100, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.btnBefore.Location = new Point(140, 120);
            this.btnBefore.Size = new Size(100, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(260, 120);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Name = "DownloadDetailsView";
            this.Size = new Size(660, 170);
            this.ResumeLayout(false);
        }

        #region IDownloadDetailsView 成员

        public IDownloadDetailsPresenter DownloadDetailsPresenter { get; set; }

        public void ShowView()
        {
            this.btnStop.Enabled = true;
            this.btnBefore.Enabled = false;
            this.btnNext.Enabled = false;
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowProgress(int curValue, int maxValue, string progressInfo)
        {
            // Maximum is kept at 1 or more and Value is capped at it, since a ProgressBar rejects
            // a value above its maximum; for example maxValue 0 with curValue 0 shows 0 of 1, and
            // curValue 12 with maxValue 10 shows 10 of 10. Only the upper end is capped.
            this.progressBar.Maximum = Math.Max(maxValue, 1);
            this.progressBar.Value = Math.Min(curValue, this.progressBar.Maximum);
            this.lblProgress.Text = progressInfo;
        }

        public void ShowEnd(int successCount, int failCount)
        {
            this.lblProgress.Text = "下载结束：成功" + successCount + "个，失败" + failCount + "个";
            this.btnStop.Enabled = false;
            this.btnBefore.Enabled = true;
            // Next needs at least one successful item: 0 successes and 3 failures leave only the
            // Previous button enabled.
            this.btnNext.Enabled = successCount > 0;
        }

        #endregion

        #region IStop 成员

        public StepEnum stepEnum
        {
            get { return StepEnum.DownLoad; }
        }

        public void Stop()
        {
            DownloadDetailsPresenter.OnStop();
        }

        #endregion

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            DownloadDetailsPresenter.OnBeforeStep();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            DownloadDetailsPresenter.OnNextStep();
        }
    }
}
