/*
 * Shows the items fetched in the download step and lets the user prune them before QR codes are
 * made. ShowItem fills the grid, keeps each Sp_item in its row's Tag, and sets the exclude-history
 * checkbox from the presenter's value. Toggling that box saves the choice to user config and asks
 * the presenter to reload the list with the same download message. Deletes go to the presenter one
 * item at a time, and the Next button stays enabled only while rows remain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 抓取的商品：确认后为这些商品生成二维码
    /// </summary>
    public class ShowDownloadItemsView : XtraUserControl, IShowDownloadItemsView
    {
        private LabelControl lblMsg;
        private CheckBox chkExcludeHistory;
        private DataGridView dgvItems;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colShowurl;
        private SimpleButton btnDelete;
        private SimpleButton btnClearHistory;
        private SimpleButton btnBefore;
        private SimpleButton btnRestart;
        private SimpleButton btnNext;

        /// <summary>
        /// Kept from ShowItem so that a checkbox toggle can send the same message back to the
        /// presenter.
        /// </summary>
        private string _downloadMsg = string.Empty;
        /// <summary>
        /// True while ShowItem sets the checkbox, so the CheckedChanged this raises neither writes
        /// config nor asks the presenter for a new list.
        /// </summary>
        private bool _binding;

        public ShowDownloadItemsView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMsg = new LabelControl();
            this.chkExcludeHistory = new CheckBox();
            this.dgvItems = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colPrice = new DataGridViewTextBoxColumn();
            this.colShowurl = new DataGridViewTextBoxColumn();
            this.btnDelete = new SimpleButton();
            this.btnClearHistory = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblMsg.Location = new Point(12, 10);
            this.lblMsg.Size = new Size(480, 20);

            this.chkExcludeHistory.Location = new Point(500, 8);
            this.chkExcludeHistory.Size = new Size(248, 22);
            this.chkExcludeHistory.Text = "排除以前抓取过的商品";
            this.chkExcludeHistory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkExcludeHistory.CheckedChanged += new EventHandler(this.chkExcludeHistory_CheckedChanged);

            this.colName.Name = "colName";
            this.colName.HeaderText = "商品名称";
            this.colName.Width = 330;
            this.colPrice.Name = "colPrice";
            this.colPrice.HeaderText = "价格";
            this.colPrice.Width = 80;
            this.colShowurl.Name = "colShowurl";
            this.colShowurl.HeaderText = "商品地址";
            this.colShowurl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.dgvItems.Location = new Point(12, 36);
            this.dgvItems.Size = new Size(736, 380);
            this.dgvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colPrice, this.colShowurl });

            this.btnDelete.Location = new Point(12, 428);
            this.btnDelete.Size = new Size(80, 26);
            this.btnDelete.Text = "删除";
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnClearHistory.Location = new Point(102, 428);
            this.btnClearHistory.Size = new Size(100, 26);
            this.btnClearHistory.Text = "清除历史记录";
            this.btnClearHistory.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnClearHistory.Click += new EventHandler(this.btnClearHistory_Click);

            this.btnBefore.Location = new Point(488, 428);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Text = "上一步";
            this.btnBefore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnRestart.Location = new Point(578, 428);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.btnNext.Location = new Point(668, 428);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "生成二维码";
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.chkExcludeHistory);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnClearHistory);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnNext);
            this.Name = "ShowDownloadItemsView";
            this.Size = new Size(760, 466);
            this.ResumeLayout(false);
        }

        #region IShowDownloadItemsView 成员

        public IShowDownloadItemsPresenter Presenter { get; set; }

        public void ShowItem(string downloadMsg, IList<Sp_item> itemList, bool isExcludeHistoryData)
        {
            _downloadMsg = downloadMsg;
            _binding = true;
            this.chkExcludeHistory.Checked = isExcludeHistoryData;
            _binding = false;

            this.lblMsg.Text = downloadMsg;
            this.dgvItems.Rows.Clear();
            if (itemList != null)
            {
                foreach (Sp_item item in itemList)
                {
                    // Price is shown with two decimals, so 12.5 appears as "12.50".
                    int index = this.dgvItems.Rows.Add(item.Name, item.Price.ToString("0.00"), item.Showurl);
                    this.dgvItems.Rows[index].Tag = item;
                }
            }
            // With no rows there is nothing to make codes for, so Next is disabled.
            this.btnNext.Enabled = this.dgvItems.Rows.Count > 0;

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
            // The checked state is stored as a lowercase "true" or "false".
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsExcludeHistoryData", CommonData.ToolCode, this.chkExcludeHistory.Checked.ToString().ToLower());
            Presenter.OnShowSpItemList(this.chkExcludeHistory.Checked, _downloadMsg);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvItems.SelectedRows.Count <= 0)
            {
                XtraMessageBox.Show("请先选择要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Selected rows are copied first because removing a row changes SelectedRows, which
            // would break a direct enumeration.
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dgvItems.SelectedRows)
            {
                rows.Add(row);
            }
            foreach (DataGridViewRow row in rows)
            {
                Sp_item item = row.Tag as Sp_item;
                if (item != null)
                {
                    // A row without an Sp_item Tag is still removed from the grid, just without a
                    // presenter call.
                    Presenter.DeleteItem(item.Id);
                }
                this.dgvItems.Rows.Remove(row);
            }
            // Checked again after deleting, because removing the last row leaves nothing to
            // generate.
            this.btnNext.Enabled = this.dgvItems.Rows.Count > 0;
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("确定清除抓取历史记录吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.OnClearHistoryData();
            }
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            Presenter.OnBeforeStep();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("重新开始将清除抓取的商品，确定吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.OnRestart();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            Presenter.NextStep();
        }
    }
}
