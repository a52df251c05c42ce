/*
 * Step-two control that shows the waiting items as a checked list, with every row checked after
 * binding. The exclude-history toggle, clear-history, restart and next actions are all forwarded
 * to the presenter. _list and the list box rows must stay aligned by index, because Next maps
 * checked indices back into _list. The _binding flag keeps BindGridView's own checkbox update from
 * firing the save-and-reload handler.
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
    /// 第二步：勾选要制作视频的商品
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        private LabelControl lblTitle;
        private CheckedListBox clbItems;
        private CheckBox chkExcludeHistory;
        private SimpleButton btnCheckAll;
        private SimpleButton btnClearHistory;
        private SimpleButton btnRestart;
        private SimpleButton btnNext;
        /// <summary>
        /// Parallel to clbItems: row i of the box is _list[i].
        /// </summary>
        private IList<Sp_waitDownloadItem> _list = new List<Sp_waitDownloadItem>();
        /// <summary>
        /// True only while BindGridView runs, so setting chkExcludeHistory.Checked there does not
        /// save the config or reload the list.
        /// </summary>
        private bool _binding;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.clbItems = new CheckedListBox();
            this.chkExcludeHistory = new CheckBox();
            this.btnCheckAll = new SimpleButton();
            this.btnClearHistory = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 15);
            this.lblTitle.Text = "第二步：勾选要制作主图视频的商品";
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new Point(20, 40);
            this.clbItems.Size = new Size(620, 300);
            this.chkExcludeHistory.Location = new Point(20, 350);
            this.chkExcludeHistory.Size = new Size(200, 22);
            this.chkExcludeHistory.Text = "排除已制作过视频的商品";
            this.chkExcludeHistory.CheckedChanged += new EventHandler(this.chkExcludeHistory_CheckedChanged);
            this.btnCheckAll.Location = new Point(230, 350);
            this.btnCheckAll.Size = new Size(80, 26);
            this.btnCheckAll.Text = "全选";
            this.btnCheckAll.Click += new EventHandler(this.btnCheckAll_Click);
            this.btnClearHistory.Location = new Point(320, 350);
            this.btnClearHistory.Size = new Size(100, 26);
            this.btnClearHistory.Text = "清除历史记录";
            this.btnClearHistory.Click += new EventHandler(this.btnClearHistory_Click);
            this.btnRestart.Location = new Point(430, 350);
            this.btnRestart.Size = new Size(100, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);
            this.btnNext.Location = new Point(540, 350);
            this.btnNext.Size = new Size(100, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.clbItems);
            this.Controls.Add(this.chkExcludeHistory);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.btnClearHistory);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(660, 390);
            this.ResumeLayout(false);
        }

        #region IChooseItemView 成员

        public IChooseItemPresenter ChooseItemPresenter { get; set; }

        public void BindGridView(IList<Sp_waitDownloadItem> list, bool isExcludeHistoryData)
        {
            _binding = true;
            // A null list becomes an empty one, so Next's indexing and the loop below still work.
            _list = list ?? new List<Sp_waitDownloadItem>();
            this.chkExcludeHistory.Checked = isExcludeHistoryData;
            this.clbItems.Items.Clear();
            foreach (Sp_waitDownloadItem item in _list)
            {
                // Only the name is shown, and every row starts checked.
                this.clbItems.Items.Add(item.Name, true);
            }
            _binding = false;
        }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void chkExcludeHistory_CheckedChanged(object sender, EventArgs e)
        {
            if (_binding)
            {
                return;
            }
            // The setting is saved as lowercase "true" or "false" before the presenter reloads the
            // list with it.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, this.chkExcludeHistory.Checked.ToString().ToLower());
            ChooseItemPresenter.OnShowSpItemList(this.chkExcludeHistory.Checked);
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.clbItems.Items.Count; i++)
            {
                this.clbItems.SetItemChecked(i, true);
            }
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            // The clear happens only on OK. Afterwards the list is reloaded with the current
            // exclude setting, so it reflects the cleared history.
            if (XtraMessageBox.Show("确认要清除已制作视频的历史记录吗？", "提示消息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ChooseItemPresenter.OnClearHistoryData();
                ChooseItemPresenter.OnShowSpItemList(this.chkExcludeHistory.Checked);
            }
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            ChooseItemPresenter.OnRestart();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            IList<Sp_waitDownloadItem> chosen = new List<Sp_waitDownloadItem>();
            // Items are collected in list order. Each checked index is valid in _list only because
            // rows were added one per element of _list.
            foreach (int i in this.clbItems.CheckedIndices)
            {
                chosen.Add(_list[i]);
            }
            // With nothing checked, a message is shown and the presenter is not called.
            if (chosen.Count == 0)
            {
                XtraMessageBox.Show("请勾选要制作视频的商品", "提示消息", MessageBoxButtons.OK);
                return;
            }
            ChooseItemPresenter.OnNextStep(chosen);
        }
    }
}
