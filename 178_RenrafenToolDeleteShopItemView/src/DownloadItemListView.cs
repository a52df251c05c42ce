/*
 * Progress page for downloading a shop's item list. The presenter drives it by passing progress
 * entities to SetCurrentProgress and disposes it through DownloadViewDispose. The Stop button and
 * IStop.Stop both ask the presenter to stop; the latter is called when the tool closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.DeleteShopItem.View
{
    /// <summary>
    /// 下载店铺商品列表的进度页面
    /// </summary>
    public class DownloadItemListView : XtraUserControl, IDownloadItemListView, IStop
    {
        private RenrafenProgressBar progressBar;
        private SimpleButton btnStop;

        public DownloadItemListView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.progressBar = new RenrafenProgressBar();
            this.btnStop = new SimpleButton();
            this.SuspendLayout();

            this.progressBar.Location = new Point(20, 30);
            this.progressBar.Size = new Size(620, 62);
            this.progressBar.Initial("正在初始化下载商品列表", 1, 0);

            this.btnStop.Location = new Point(560, 110);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnStop);
            this.Name = "DownloadItemListView";
            this.Size = new Size(660, 160);
            this.ResumeLayout(false);
        }

        #region IDownloadItemListView 成员

        public IDownloadItemListPresenter DownloadItemListPresenter { get; set; }

        /// <summary>
        /// 显示当前下载进度
        /// </summary>
        public void SetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Maximum, current value and the two text lines go straight from the entity to the
            // progress bar.
            this.progressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        public void DownloadViewDispose()
        {
            // Disposes the whole control, so it must not be used again afterwards.
            this.Dispose();
        }

        #endregion

        #region IStop 成员

        /// <summary>
        /// 关闭工具时停止下载
        /// </summary>
        public void Stop()
        {
            // Without a presenter, Stop does nothing; the button click and the tool close both
            // share this path.
            if (DownloadItemListPresenter != null)
            {
                DownloadItemListPresenter.StopRefresh();
            }
        }

        #endregion

        private void btnStop_Click(object sender, EventArgs e)
        {
            Stop();
        }
    }
}
