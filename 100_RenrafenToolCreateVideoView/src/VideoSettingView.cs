/*
 * Lists the products for the fourth wizard step, each with a checkbox, and passes the checked ones
 * to the presenter to start making videos. ShowView loads the products into _list and adds one row
 * per product in the same order, so a row index in clbItems is also an index into _list, which
 * btnCreate_Click relies on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.CreateVideo.Common;
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.Tool.CreateVideo.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.CreateVideo.View
{
    /// <summary>
    /// 第四步：勾选要制作视频的商品，开始制作
    /// </summary>
    public class VideoSettingView : XtraUserControl, IVideoSettingView
    {
        private LabelControl lblTitle;
        private CheckedListBox clbItems;
        private LabelControl lblTip;
        private SimpleButton btnLast;
        private SimpleButton btnCreate;
        private IVideoSettingPresenter _presenter;
        private IList<Sp_item> _list = new List<Sp_item>();

        public VideoSettingView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.clbItems = new CheckedListBox();
            this.lblTip = new LabelControl();
            this.btnLast = new SimpleButton();
            this.btnCreate = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Text = "第四步：勾选要制作主图视频的商品";
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new Point(20, 40);
            this.clbItems.Size = new Size(620, 280);
            this.lblTip.Location = new Point(20, 328);
            this.lblTip.Text = "视频长9秒，依次显示商品的视频图片（没有设置时为主图），背景音乐只取前9秒。";
            this.btnLast.Location = new Point(430, 355);
            this.btnLast.Size = new Size(100, 26);
            this.btnLast.Text = "上一步";
            this.btnLast.Click += new EventHandler(this.btnLast_Click);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Location = new Point(540, 355);
            this.btnCreate.Size = new Size(100, 26);
            this.btnCreate.Text = "开始制作";
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.clbItems);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnCreate);
            this.Name = "VideoSettingView";
            this.Size = new Size(660, 395);
            this.ResumeLayout(false);
        }

        #region IVideoSettingView 成员

        public void ShowView(IVideoSettingPresenter presenter)
        {
            _presenter = presenter;
            // A null list from the presenter becomes an empty one, so the view shows no rows
            // instead of failing in the loop.
            _list = presenter.GetSp_ItemList() ?? new List<Sp_item>();
            this.clbItems.Items.Clear();
            foreach (Sp_item item in _list)
            {
                // Only the file name of the music path is shown; for example, a path ending in
                // song.mp3 appears as 背景音乐：song.mp3, and an empty value shows 无背景音乐.
                string audio = string.IsNullOrEmpty(item.Shopsortnames) ? "无背景音乐" : "背景音乐：" + System.IO.Path.GetFileName(item.Shopsortnames);
                // Every row starts checked, so by default all products are made.
                this.clbItems.Items.Add(item.Name + "（" + audio + "）", true);
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnLast_Click(object sender, EventArgs e)
        {
            _presenter.LastStep();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            IList<Sp_item> chosen = new List<Sp_item>();
            // Checked indices map back into _list by position; this holds because rows are added
            // in _list order and are never sorted or removed.
            foreach (int i in this.clbItems.CheckedIndices)
            {
                chosen.Add(_list[i]);
            }
            // With nothing checked, a message is shown and the step doesn't advance.
            if (chosen.Count == 0)
            {
                XtraMessageBox.Show("请勾选要制作视频的商品", "提示消息", MessageBoxButtons.OK);
                return;
            }
            _presenter.OnNextStep(chosen);
        }
    }
}
