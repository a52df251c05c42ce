/*
 * A progress page for downloading item details in batches. The presenter calls InitialProgressBar
 * with the total, then for each batch calls AddBatchCount, any number of ShowCurrentProgress
 * calls, and SetMinCount when the batch ends. Progress calls may arrive from a worker thread and
 * are re-posted to the UI thread with BeginInvoke, which keeps them in order. Stopping, whether
 * from the button or from IStop, goes to Presenter.StopDownLoad.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.UploadOneKey.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.UploadOneKey.IPresenter;
using Renrafen.Tool.UploadOneKey.IView;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadOneKey.View
{
    /// <summary>
    /// 下载商品详情的进度页面
    /// </summary>
    public class DownloadItemsView : XtraUserControl, IDownloadItemsView, IStop
    {
        private RenrafenProgressBar progressBar;
        private SimpleButton btnStop;
        /// <summary>
        /// Total item count from InitialProgressBar, used as the bar's maximum on every update.
        /// </summary>
        private int _maxCount;
        /// <summary>
        /// Items in batches already finished; updates run on the UI thread.
        /// </summary>
        private int _doneCount;
        /// <summary>
        /// Size of the batch in progress, added to _doneCount when that batch ends.
        /// </summary>
        private int _batchCount;

        public DownloadItemsView()
        {
            this.progressBar = new RenrafenProgressBar();
            this.progressBar.Location = new Point(20, 40);
            this.progressBar.Size = new Size(600, 74);
            this.btnStop = new SimpleButton();
            this.btnStop.Location = new Point(20, 130);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止下载";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnStop);
            this.Name = "DownloadItemsView";
            this.Size = new Size(700, 450);
        }

        public IDownloadItemsPresrnter Presenter { get; set; }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitialProgressBar(int maxCount)
        {
            _maxCount = maxCount;
            // Resetting here lets a new download start counting from zero.
            _doneCount = 0;
            this.progressBar.Initial("正在下载商品", maxCount, 0);
        }

        /// <summary>
        /// 下载服务在自己的线程里报告本批的进度，这里转到界面线程，加上已完成的批次
        /// </summary>
        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the call to the UI thread and returns, so the control is only touched
                // there.
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            // Batch progress is relative, so it is offset by the finished batches: with 10 items
            // and a first batch of 4 done, a second batch reporting 2 shows 6 of 10.
            this.progressBar.SetCurrentProgress(_maxCount, _doneCount + viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 开始下载一批商品（按来源平台分批）
        /// </summary>
        public void AddBatchCount(int batchCount)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<int>(AddBatchCount), batchCount);
                return;
            }
            // Only records the size; the bar changes when SetMinCount closes the batch.
            _batchCount = batchCount;
        }

        /// <summary>
        /// 一批下载结束：已完成数加上这一批
        /// </summary>
        public void SetMinCount()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(SetMinCount));
                return;
            }
            // For example, _doneCount 4 and _batchCount 3 give 7; clearing _batchCount stops a
            // repeated call from adding the batch twice.
            _doneCount += _batchCount;
            _batchCount = 0;
            this.progressBar.SetCurrentProgress(_maxCount, _doneCount, "已下载" + _doneCount + "个商品", string.Empty);
        }

        /// <summary>
        /// 关闭工具时停止下载
        /// </summary>
        public void Stop()
        {
            // Same call as the stop button.
            Presenter.StopDownLoad();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Presenter.StopDownLoad();
        }
    }
}
