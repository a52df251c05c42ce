/*
 * Displays the progress of a picture download as a task label, a progress bar and a detail text.
 * The presenter feeds it through InitialAndShow and then ShowCurrentProgress, and Stop disables
 * itself and tells the presenter to stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 下载商品描述图片（导出图片）进度页面
    /// </summary>
    public class DownPicProgressView : XtraUserControl, IExportProPhotoView
    {
        private LabelControl lblTask;
        private ProgressBar pbProgress;
        private LabelControl lblProgress;
        private SimpleButton btnStop;

        public DownPicProgressView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTask = new LabelControl();
            this.pbProgress = new ProgressBar();
            this.lblProgress = new LabelControl();
            this.btnStop = new SimpleButton();
            this.SuspendLayout();

            this.lblTask.Location = new Point(20, 20);
            this.lblTask.Size = new Size(620, 20);

            this.pbProgress.Location = new Point(20, 50);
            this.pbProgress.Size = new Size(620, 22);

            this.lblProgress.Location = new Point(20, 82);
            this.lblProgress.Size = new Size(620, 20);

            this.btnStop.Location = new Point(560, 120);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnStop);
            this.Name = "DownPicProgressView";
            this.Size = new Size(660, 170);
            this.ResumeLayout(false);
        }

        #region IExportProPhotoView 成员

        public IDownPicProgressPresenter Presenter { get; set; }

        public void InitialAndShow(PhotoBarViewEntity viewEntity)
        {
            // Re-enabling Stop here resets a page that was stopped in an earlier run.
            this.btnStop.Enabled = true;
            SetProgress(viewEntity.TaskInfo, viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo);
            DisplayInTool();
        }

        public void ShowCurrentProgress(PhotoBarViewEntity viewEntity)
        {
            SetProgress(viewEntity.TaskInfo, viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        #endregion

        /// <summary>
        /// 进度（可以在其他线程调用）
        /// </summary>
        private void SetProgress(string taskInfo, int maxValue, int curValue, string progressInfo)
        {
            // Calls from a worker thread are queued onto the UI thread with BeginInvoke and return
            // at once, without waiting for the update.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string, int, int, string>(SetProgress), taskInfo, maxValue, curValue, progressInfo);
                return;
            }
            // A null text keeps the label's previous text.
            if (taskInfo != null)
            {
                this.lblTask.Text = taskInfo;
            }
            // Maximum is set before Value so the clamp uses the new range; e.g. max 100 with cur
            // 130 shows 100, while max -5 gives a maximum of 0 and a value of 0.
            this.pbProgress.Maximum = Math.Max(maxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(curValue, this.pbProgress.Maximum));
            if (progressInfo != null)
            {
                this.lblProgress.Text = progressInfo;
            }
        }

        private void DisplayInTool()
        {
            // Presenter must be set before InitialAndShow, since its ToolCode selects the host
            // view.
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.btnStop.Enabled = false;
            this.Presenter.OnStop();
        }
    }
}
