/*
 * Shows progress while items download. InitialProgressBar resets the counters and the bar for a
 * run, and ShowView displays the page in the tool window. The presenter then reports batches and
 * progress, possibly from other threads. Each update method marshals itself onto the UI thread
 * with BeginInvoke, so the call returns before the label or bar changes. _totalCount and
 * _batchCount are set at reset and later supply the default maximum and the batch number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 下载商品进度页面
    /// </summary>
    public class DownloadItemsView : XtraUserControl, IDownloadItemsView
    {
        private LabelControl lblTask;
        private ProgressBar pbProgress;
        private LabelControl lblProgress;
        private LabelControl lblBatch;
        private SimpleButton btnStop;

        private int _totalCount;
        private int _batchCount;

        public DownloadItemsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTask = new LabelControl();
            this.pbProgress = new ProgressBar();
            this.lblProgress = new LabelControl();
            this.lblBatch = new LabelControl();
            this.btnStop = new SimpleButton();
            this.SuspendLayout();

            this.lblTask.Location = new Point(20, 20);
            this.lblTask.Size = new Size(620, 20);
            this.lblTask.Text = "正在下载商品信息，请稍候...";

            this.pbProgress.Location = new Point(20, 50);
            this.pbProgress.Size = new Size(620, 22);

            this.lblProgress.Location = new Point(20, 82);
            this.lblProgress.Size = new Size(620, 20);

            this.lblBatch.Location = new Point(20, 106);
            this.lblBatch.Size = new Size(620, 20);

            this.btnStop.Location = new Point(560, 140);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblBatch);
            this.Controls.Add(this.btnStop);
            this.Name = "DownloadItemsView";
            this.Size = new Size(660, 180);
            this.ResumeLayout(false);
        }

        #region IDownloadItemsView 成员

        public IDownloadItemsPresrnter Presenter { get; set; }

        public void InitialProgressBar(int totalCount)
        {
            _totalCount = totalCount;
            _batchCount = 0;
            // A negative total is clamped to 0 for the bar's Maximum, while the label still shows
            // the raw count.
            this.pbProgress.Maximum = Math.Max(totalCount, 0);
            this.pbProgress.Value = 0;
            this.lblProgress.Text = "0/" + totalCount;
            this.lblBatch.Text = string.Empty;
            this.btnStop.Enabled = true;
        }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void AddBatchCount(int count)
        {
            // When called off the UI thread, the call is queued to it and returns immediately.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<int>(AddBatchCount), count);
                return;
            }
            // The batch number rises by one per call, and count is the size of that batch; for
            // example, the third call with 20 shows "第3批，共20个商品".
            _batchCount++;
            this.lblBatch.Text = "第" + _batchCount + "批，共" + count + "个商品";
        }

        public void SetMinCount()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(SetMinCount));
                return;
            }
            // Reports completion of the latest batch without changing the batch number.
            this.lblBatch.Text = "第" + _batchCount + "批下载完成";
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Null is rejected before marshalling, so nothing is queued for it.
            if (viewEntity == null)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            if (!string.IsNullOrEmpty(viewEntity.TaskInfo))
            {
                this.lblTask.Text = viewEntity.TaskInfo;
            }
            // A MaxValue of 0 or less falls back to the total from InitialProgressBar. Value is
            // clamped into 0..Maximum, because ProgressBar rejects values outside that range; for
            // example, with total 50, MaxValue 0 and CurValue 60, the bar shows 50 of 50 and the
            // label shows "60/50".
            int max = viewEntity.MaxValue > 0 ? viewEntity.MaxValue : _totalCount;
            this.pbProgress.Maximum = Math.Max(max, 0);
            this.pbProgress.Value = Math.Max(0, Math.Min(viewEntity.CurValue, this.pbProgress.Maximum));
            this.lblProgress.Text = string.IsNullOrEmpty(viewEntity.ProgressInfo) ? (viewEntity.CurValue + "/" + max) : viewEntity.ProgressInfo;
        }

        #endregion

        private void btnStop_Click(object sender, EventArgs e)
        {
            // The button is disabled at once so repeated clicks do not ask the presenter to stop
            // again; only InitialProgressBar enables it again.
            this.btnStop.Enabled = false;
            Presenter.StopDownLoad();
        }
    }
}
