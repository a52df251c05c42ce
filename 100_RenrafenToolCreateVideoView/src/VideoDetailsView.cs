/*
 * Shows the finished videos as the fifth wizard step and hands every user action to an
 * IVideoDetailsPresenter. ShowView must run first: it stores the presenter that every button
 * handler calls, fills the list and asks the tool's host view to display this control. Each row
 * keeps the video's ItemId in its Tag, which btnDelete_Click reads back to build the list of ids
 * to delete. Export only records the chosen folder and a timestamp in user config, then moves on
 * through the presenter's NextStep.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.DbEntity;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 第五步：制作好的视频明细，删除、搜索，导出到按日期命名的文件夹
    /// </summary>
    public class VideoDetailsView : XtraUserControl, IVideoDetailsView
    {
        private LabelControl lblMessage;
        private TextEdit txtSearch;
        private SimpleButton btnSearch;
        private ListView lvVideos;
        private SimpleButton btnDelete;
        private SimpleButton btnRestart;
        private SimpleButton btnLast;
        private SimpleButton btnExport;
        private IVideoDetailsPresenter _presenter;

        public VideoDetailsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.txtSearch = new TextEdit();
            this.btnSearch = new SimpleButton();
            this.lvVideos = new ListView();
            this.btnDelete = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnLast = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Location = new Point(20, 15);
            this.lblMessage.Size = new Size(400, 20);
            this.txtSearch.Location = new Point(430, 12);
            this.txtSearch.Size = new Size(130, 22);
            this.btnSearch.Location = new Point(565, 11);
            this.btnSearch.Size = new Size(75, 24);
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lvVideos.Location = new Point(20, 42);
            this.lvVideos.Size = new Size(620, 290);
            this.lvVideos.View = System.Windows.Forms.View.Details;
            this.lvVideos.CheckBoxes = true;
            this.lvVideos.FullRowSelect = true;
            this.lvVideos.Columns.Add("视频名称", 260);
            this.lvVideos.Columns.Add("大小", 70);
            this.lvVideos.Columns.Add("长度（秒）", 70);
            this.lvVideos.Columns.Add("视频文件", 200);
            this.btnDelete.Location = new Point(20, 345);
            this.btnDelete.Size = new Size(100, 26);
            this.btnDelete.Text = "删除勾选";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnRestart.Location = new Point(320, 345);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            this.btnLast.Location = new Point(430, 345);
            this.btnLast.Size = new Size(100, 26);
            this.btnLast.Text = "上一步";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.btnExport.Location = new Point(540, 345);
            this.btnExport.Size = new Size(100, 26);
            this.btnExport.Text = "导出视频";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lvVideos);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnExport);
            this.Name = "VideoDetailsView";
            this.Size = new Size(660, 385);
            this.ResumeLayout(false);
        }

        #region IVideoDetailsView 成员

        public void ShowView(IVideoDetailsPresenter presenter, IList<VideoDetails> detailList, CreateVideoEndViewEntity viewEntity)
        {
            _presenter = presenter;
            // viewEntity is null when the view is opened without a fresh run, so the label shows a
            // plain title instead of the success and failure counts.
            this.lblMessage.Text = viewEntity == null ? "制作好的主图视频" : "成功制作视频" + viewEntity.SuccessCount + "条，失败" + viewEntity.FailCount + "条";
            ShowDetailsResult(detailList);
            // If no host view is registered for CommonData.ToolCode, nothing is displayed and no
            // error is raised.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowDetailsResult(IList<VideoDetails> detailList)
        {
            // Rows are cleared first, so a search or a null list never leaves stale rows behind.
            this.lvVideos.Items.Clear();
            if (detailList == null)
            {
                return;
            }
            foreach (VideoDetails details in detailList)
            {
                ListViewItem row = new ListViewItem(new string[] { details.Name, details.VideoSize, details.VideoLength, details.VideoPath });
                // The Tag holds ItemId boxed; btnDelete_Click unboxes it with a cast to int, which
                // needs ItemId to be an int.
                row.Tag = details.ItemId;
                this.lvVideos.Items.Add(row);
            }
        }

        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            _presenter.OnQueryVideoDetails(this.txtSearch.Text.Trim());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> itemIdList = new List<int>();
            foreach (ListViewItem row in this.lvVideos.CheckedItems)
            {
                itemIdList.Add((int)row.Tag);
            }
            if (itemIdList.Count == 0)
            {
                XtraMessageBox.Show("请勾选要删除的视频", "提示消息", MessageBoxButtons.OK);
                return;
            }
            _presenter.OnDeleteItem(itemIdList);
            // After deleting, the list is reloaded with the same search text, so the filtered view
            // stays the same minus the removed rows.
            _presenter.OnQueryVideoDetails(this.txtSearch.Text.Trim());
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            _presenter.OnRestart();
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            _presenter.LastStep();
        }

        /// <summary>
        /// 选择导出文件夹，视频导出到其中以当前时间命名的文件夹
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // This counts only the rows shown, so an empty search result also blocks export.
            if (this.lvVideos.Items.Count == 0)
            {
                XtraMessageBox.Show("没有可以导出的视频", "提示消息", MessageBoxButtons.OK);
                return;
            }
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "请选择视频导出的文件夹";
                // The dialog opens at the last export folder, or at an empty path on first use.
                dialog.SelectedPath = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", "");
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", dialog.SelectedPath);
                // Folder and timestamp (format yyyyMMddHHmmss, 14 digits) are both written before
                // NextStep is called; cancelling the dialog returns before either is written, and
                // the step doesn't advance.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoDate", DateTime.Now.ToString("yyyyMMddHHmmss"));
            }
            _presenter.NextStep();
        }
    }
}
