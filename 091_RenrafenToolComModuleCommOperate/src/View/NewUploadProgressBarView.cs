/*
 * A progress page showing the current task text, a bar, a progress line and a stop button. The
 * presenter calls InitialProgressBar to reset the bar, then ShowCurrentProgress for each update.
 * Both may be called from a worker thread and both go through SetProgress, which moves the work
 * onto the UI thread. Stop disables its button and asks the presenter to stop the upload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 一键上传的进度页面
    /// </summary>
    public class NewUploadProgressBarView : XtraUserControl, INewUploadProgressBarView
    {
        private LabelControl lblTask;
        private ProgressBar pbProgress;
        private LabelControl lblProgress;
        private SimpleButton btnStop;

        public NewUploadProgressBarView()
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
            this.Name = "NewUploadProgressBarView";
            this.Size = new Size(660, 170);
            this.ResumeLayout(false);
        }

        #region INewUploadProgressBarView 成员

        public INewUploadProgressBarPresenter Presenter { get; set; }

        public void ShowView()
        {
            // Stop is re-enabled on every show because btnStop_Click leaves it disabled.
            this.btnStop.Enabled = true;
            DisplayInTool();
        }

        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            // A null task text leaves the current task label as it was.
            SetProgress(null, maxCount, 0, progressInfo);
        }

        public void ShowCurrentProgress(OneKeyProgressBarViewEntity viewEntity)
        {
            SetProgress(viewEntity.TaskInfo, viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        #endregion

        /// <summary>
        /// 进度（可以在其他线程调用）
        /// </summary>
        private void SetProgress(string taskInfo, int maxValue, int curValue, string progressInfo)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // worker thread never waits on the UI.
                this.BeginInvoke(new Action<string, int, int, string>(SetProgress), taskInfo, maxValue, curValue, progressInfo);
                return;
            }
            if (taskInfo != null)
            {
                this.lblTask.Text = taskInfo;
            }
            // Maximum is set before Value, and both are clamped. With max 10 and current 15, Value
            // becomes 10; with current -3 it becomes 0; a negative max becomes 0.
            this.pbProgress.Maximum = Math.Max(maxValue, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(curValue, this.pbProgress.Maximum));
            if (progressInfo != null)
            {
                this.lblProgress.Text = progressInfo;
            }
        }

        private void DisplayInTool()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The button is disabled before StopUpload so a second click cannot send another stop
            // request while the first is handled.
            this.btnStop.Enabled = false;
            this.Presenter.StopUpload();
        }
    }
}
