/*
 * Shows the progress of a product download and lets the user stop it. Stopping happens either
 * through the Stop button or through IStop when the tool closes, and both call the presenter's
 * StopDownLoad. The controls are built in the constructor. InitialProgressBar must run before any
 * progress report, because ShowCurrentProgress passes the stored _maxCount to the bar on every
 * update.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using Renrafen.Tool.ToAlibaba.Common;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ToAlibaba.View
{
    /// <summary>
    /// 下载商品详情的进度页面
    /// </summary>
    public class DownloadItemsView : XtraUserControl, IDownloadItemsView, IStop
    {
        private RenrafenProgressBar progressBar;
        private SimpleButton btnStop;
        /// <summary>
        /// Set by InitialProgressBar; it stays 0 until that call.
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
            // The bar starts at 0 out of maxCount.
            this.progressBar.Initial("正在下载商品", maxCount, 0);
        }

        /// <summary>
        /// 下载服务在自己的线程里报告进度，这里转到界面线程
        /// </summary>
        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread and returns without waiting,
                // so the reporting thread is not blocked. When the queued call runs, it passes the
                // InvokeRequired check and updates the bar.
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            this.progressBar.SetCurrentProgress(_maxCount, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 当前步骤：下载商品
        /// </summary>
        public StepEnum stepEnum
        {
            // This is a fixed value; the page never reports any other step.
            get { return StepEnum.DownLoad; }
        }

        /// <summary>
        /// 关闭工具时停止下载
        /// </summary>
        public void Stop()
        {
            Presenter.StopDownLoad();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Presenter.StopDownLoad();
        }
    }
}
