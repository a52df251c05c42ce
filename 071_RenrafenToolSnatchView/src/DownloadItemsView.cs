/*
 * Shows one progress bar for a download that runs in batches, turning each batch's own progress
 * into a total across all batches. The caller starts with InitialProgressBar, then for each batch
 * calls AddBatchCount, sends progress through ShowCurrentProgress and ends with SetMinCount, which
 * moves that batch into the finished total. Progress may arrive from another thread and is moved
 * to the UI thread first. Both the stop button and closing the tool hand the stop to the
 * presenter.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 下载商品详情的进度页面：商品按平台分批下载，进度条显示全部批次的总进度
    /// </summary>
    public class DownloadItemsView : XtraUserControl, IDownloadItemsView, IStop
    {
        private RenrafenProgressBar progressBar;
        private SimpleButton btnStop;
        /// <summary>
        /// Total number of items across all batches; it is the bar's maximum and the cap for the
        /// shown value.
        /// </summary>
        private int _maxCount;
        /// <summary>
        /// 已下载完的批次的商品数
        /// </summary>
        private int _finishedCount;
        /// <summary>
        /// 当前批次的商品数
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
            // Both counters are reset so a new download does not start from the totals of the
            // previous one.
            _finishedCount = 0;
            _batchCount = 0;
            this.progressBar.Initial("正在下载商品", maxCount, 0);
        }

        /// <summary>
        /// 开始一批商品的下载
        /// </summary>
        public void AddBatchCount(int count)
        {
            // Replaces, rather than adds to, the current batch size, so each batch must be closed
            // with SetMinCount before the next starts or its items are never counted.
            _batchCount = count;
        }

        /// <summary>
        /// 一批商品下载结束：这批商品计入已完成数
        /// </summary>
        public void SetMinCount()
        {
            _finishedCount += _batchCount;
            _batchCount = 0;
        }

        /// <summary>
        /// 下载服务在自己的线程里报告本批的进度，这里转到界面线程并加上已完成批次的商品数
        /// </summary>
        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns at once, so the
                // reporting thread does not wait for the redraw.
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            // Batch progress is relative to the batch, so the finished batches are added: with 100
            // in all, 40 finished and CurValue 15, the bar shows 55; a sum above 100 is capped at
            // 100.
            int current = Math.Min(_finishedCount + viewEntity.CurValue, _maxCount);
            this.progressBar.SetCurrentProgress(_maxCount, current, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 关闭工具时停止下载
        /// </summary>
        public void Stop()
        {
            // Presenter must be set before the tool closes or this throws.
            Presenter.StopDownLoad();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Presenter.StopDownLoad();
        }
    }
}
