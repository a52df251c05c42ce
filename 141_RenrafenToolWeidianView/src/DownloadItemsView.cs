/*
 * Progress page for the download step, with a progress bar that the download side updates and a
 * button that asks the presenter to stop. InitialProgressBar has to run first to set the total;
 * after that, ShowCurrentProgress may be called from any thread.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 下载宝贝详情的进度页面
    /// </summary>
    public class DownloadItemsView : XtraUserControl, IDownloadItemsView
    {
        private RenrafenProgressBar progressBar;
        private SimpleButton btnStop;
        /// <summary>
        /// Total from InitialProgressBar, used when a progress report carries no MaxValue of its
        /// own.
        /// </summary>
        private int _maxCount;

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
            this.progressBar.Initial("正在下载宝贝", maxCount, 0);
        }

        /// <summary>
        /// 下载服务在自己的线程里报告进度，这里转到界面线程
        /// </summary>
        public void ShowCurrentProgress(VDProgressBarViewEntity viewEntity)
        {
            // BeginInvoke queues the same call on the UI thread and returns at once, so the
            // reporting thread is not held up while the bar redraws.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<VDProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            // A MaxValue above zero wins. For example, after InitialProgressBar(10), a report with
            // MaxValue 0 and CurValue 3 shows 3 of 10.
            this.progressBar.SetCurrentProgress(viewEntity.MaxValue > 0 ? viewEntity.MaxValue : _maxCount, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Presenter.StopDownLoad();
        }
    }
}
