/*
 * Lets the user paste item URLs, one per line, and keeps a read-only grid of items waiting to be
 * fetched in step with the presenter. Every change goes to the presenter first: it parses URLs,
 * deletes, clears or moves on. The grid and count label are then patched locally, so the grid
 * mirrors the presenter's list without reloading it. ShowView is the only method that rebuilds the
 * whole grid, and it also puts the control into the tool's host view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 选择商品：输入商品地址（每行一个）加入待抓取列表，删除、清空，下一步
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView, IViewBase
    {
        private LabelControl lblInfo;
        private TextBox txtUrls;
        private SimpleButton btnAdd;
        private DataGridView dgvItems;
        private LabelControl lblCount;
        private SimpleButton btnDelete;
        private SimpleButton btnClear;
        private SimpleButton btnNext;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.txtUrls = new TextBox();
            this.btnAdd = new SimpleButton();
            this.dgvItems = new DataGridView();
            this.lblCount = new LabelControl();
            this.btnDelete = new SimpleButton();
            this.btnClear = new SimpleButton();
            this.btnNext = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 12);
            this.lblInfo.Size = new Size(620, 20);
            this.lblInfo.Text = "输入要抓取图片的商品地址，每行一个（淘宝、天猫、阿里巴巴、拍拍、京东等网站）：";

            this.txtUrls.Location = new Point(20, 36);
            this.txtUrls.Multiline = true;
            this.txtUrls.ScrollBars = ScrollBars.Vertical;
            this.txtUrls.Size = new Size(520, 80);
            this.btnAdd.Location = new Point(550, 36);
            this.btnAdd.Size = new Size(90, 26);
            this.btnAdd.Text = "加入列表";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);

            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Location = new Point(20, 126);
            this.dgvItems.Size = new Size(620, 220);
            this.dgvItems.Columns.Add("onlineKey", "商品编号");
            this.dgvItems.Columns.Add("sysName", "网站");
            this.dgvItems.Columns.Add("detailUrl", "商品地址");
            this.dgvItems.Columns["onlineKey"].Width = 120;
            this.dgvItems.Columns["sysName"].Width = 80;
            this.dgvItems.Columns["detailUrl"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.lblCount.Location = new Point(20, 356);
            this.lblCount.Size = new Size(200, 20);
            this.btnDelete.Location = new Point(290, 352);
            this.btnDelete.Size = new Size(80, 26);
            this.btnDelete.Text = "删除选中";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnClear.Location = new Point(380, 352);
            this.btnClear.Size = new Size(80, 26);
            this.btnClear.Text = "清空列表";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.btnNext.Location = new Point(560, 352);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.AddRange(new Control[] { this.lblInfo, this.txtUrls, this.btnAdd, this.dgvItems, this.lblCount, this.btnDelete, this.btnClear, this.btnNext });
            this.Name = "ChooseItemView";
            this.Size = new Size(660, 390);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
        }

        #region IChooseItemView 成员

        public IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面和待抓取商品
        /// </summary>
        public void ShowView(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            // Clearing first means calling ShowView again with the same list doesn't duplicate
            // rows. A null list leaves the grid empty with a count of 0.
            this.dgvItems.Rows.Clear();
            if (waitDownloadItemList != null)
            {
                AddRows(waitDownloadItemList);
            }
            RefreshCount();
            // The control is shown only if a host view is registered for CommonData.ToolCode;
            // otherwise the grid is filled but not displayed.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void AddRows(IList<Sp_waitDownloadItem> waitDownloadItemList)
        {
            // Builds an id-to-name lookup once per call, so each row's site name is a dictionary
            // hit rather than a scan of the system list.
            Dictionary<int, string> sysNames = new Dictionary<int, string>();
            IList<Sys_sysInfo> sysList = ToolServer.SysData.GetSysInfos();
            if (sysList != null)
            {
                foreach (Sys_sysInfo sys in sysList)
                {
                    sysNames[sys.Id] = sys.Name;
                }
            }
            foreach (Sp_waitDownloadItem item in waitDownloadItemList)
            {
                string sysName;
                // An item whose Sysid isn't in the lookup gets a null sysName, which leaves its
                // site cell blank instead of failing.
                sysNames.TryGetValue(item.Sysid, out sysName);
                // Values are added in column order: onlineKey, sysName, detailUrl.
                this.dgvItems.Rows.Add(item.Onlinekey, sysName, item.Detailurl);
            }
        }

        private void RefreshCount()
        {
            // AllowUserToAddRows is false, so Rows.Count includes no placeholder row and equals
            // the number of items.
            this.lblCount.Text = "待抓取商品：" + this.dgvItems.Rows.Count + "个";
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtUrls.Text.Trim()))
            {
                XtraMessageBox.Show("请输入商品地址", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            IList<string> failUrlList;
            // The presenter receives the raw multi-line text and splits it itself. It returns the
            // items it accepted and, through failUrlList, the lines it rejected.
            IList<Sp_waitDownloadItem> addList = Presenter.OnAddItemUrls(this.txtUrls.Text, out failUrlList);
            AddRows(addList);
            RefreshCount();
            if (failUrlList.Count > 0)
            {
                // 认不出的地址留在输入框中
                this.txtUrls.Text = string.Join(Environment.NewLine, failUrlList);
                XtraMessageBox.Show("有" + failUrlList.Count + "个地址不是能抓取的商品地址，或者商品已在列表中", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The box is emptied only when every line was accepted.
                this.txtUrls.Text = string.Empty;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Keys and rows are collected first so the grid isn't modified while SelectedRows is
            // being enumerated.
            List<string> onlineKeyList = new List<string>();
            List<DataGridViewRow> rowList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in this.dgvItems.SelectedRows)
            {
                onlineKeyList.Add(DataConvert.ToString(row.Cells["onlineKey"].Value));
                rowList.Add(row);
            }
            if (onlineKeyList.Count <= 0)
            {
                XtraMessageBox.Show("请选择要删除的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The presenter deletes by onlineKey before any row is removed; if that call throws,
            // the grid keeps the rows.
            Presenter.OnDeleteItems(onlineKeyList);
            foreach (DataGridViewRow row in rowList)
            {
                this.dgvItems.Rows.Remove(row);
            }
            RefreshCount();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (this.dgvItems.Rows.Count <= 0)
            {
                return;
            }
            // Unlike Delete, Clear asks for confirmation; an empty list returns without asking.
            if (XtraMessageBox.Show("确定清空待抓取列表吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Presenter.OnClearItems();
                this.dgvItems.Rows.Clear();
                RefreshCount();
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.dgvItems.Rows.Count <= 0)
            {
                XtraMessageBox.Show("请先加入要抓取的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Presenter.OnNext();
        }
    }
}
