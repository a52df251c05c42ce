/*
 * User control that shows transferred items in a grid, with a top panel for querying, checking,
 * deleting and exporting, and a batch menu. Each row is keyed by the hidden ItemId column, and
 * every lookup scans for it. The presenter pushes data in through whole replacement,
 * update-or-append by id, row deletion and duplicate marking. Every button, menu entry and cell
 * click gathers the checked rows and calls back into TransDetailResultPresenter, so that property
 * must be set before any user action. Row colour carries state: SetRow paints incomplete items
 * red, and duplicate marks last only until SetRow touches the row again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    /// <summary>
    /// 转换结果页面：转换得到的商品列表，可查询、检测、删除、导出，双击修改商品，批量操作菜单(按钮或右键)处理勾选的商品
    /// </summary>
    internal class TransDetailResultView : XtraUserControl, ITransDetailResultView, IViewBase
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelTop;
        private TextBox txtSearchName;
        /// <summary>
        /// Item order matters: btnQuery_Click maps index 1 and index 2 to the two filtered queries
        /// and anything else to the unfiltered one.
        /// </summary>
        private ComboBox cbTransState;
        private SimpleButton btnQuery;
        private SimpleButton btnCheck;
        private SimpleButton btnDelete;
        private SimpleButton btnExport;
        /// <summary>
        /// Hidden from construction until SetIsShowMobileDesc(true).
        /// </summary>
        private SimpleButton btnCreateMobileDesc;
        private SimpleButton btnBatch;
        /// <summary>
        /// Shared by btnBatch and the grid's right-click menu. Both routes reach
        /// menuBatch_ItemClicked and act on the checked rows, not on the row under the mouse.
        /// </summary>
        private ContextMenuStrip menuBatch;
        /// <summary>
        /// The grid is this view's only item store. Row indexes are positions at the moment they
        /// are read, and removing a row shifts every index below it.
        /// </summary>
        private DataGridView dgvResult;

        public TransDetailResultView()
        {
            this.InitializeComponent();
        }

        public ITransDetailResultPresenter TransDetailResultPresenter { get; set; }

        #region ITransDetailResultView 成员

        public void ShowTransDetailResult(IList<TransDetailItemViewEntity> viewEntityList, IList<int> batchEditTypeList)
        {
            // Rebuilds from scratch, and a null list leaves the grid empty. Rows.Add() returns the
            // new row's index, which is used to fetch the row for SetRow.
            this.dgvResult.Rows.Clear();
            if (viewEntityList == null)
            {
                return;
            }
            foreach (TransDetailItemViewEntity viewEntity in viewEntityList)
            {
                this.SetRow(this.dgvResult.Rows[this.dgvResult.Rows.Add()], viewEntity);
            }
        }

        /// <summary>
        /// 列表中已有的商品替换为新数据，没有的加在最后
        /// </summary>
        public void RefreshTransDetailResult(IList<TransDetailItemViewEntity> viewEntityList)
        {
            if (viewEntityList == null)
            {
                return;
            }
            // Unlike ShowTransDetailResult, existing rows stay. A matching id overwrites its row
            // in place, which also resets its colour through SetRow. Any other id appends a new
            // row. A null list changes nothing.
            foreach (TransDetailItemViewEntity viewEntity in viewEntityList)
            {
                DataGridViewRow row = this.FindRow(viewEntity.ItemId);
                if (row == null)
                {
                    row = this.dgvResult.Rows[this.dgvResult.Rows.Add()];
                }
                this.SetRow(row, viewEntity);
            }
        }

        /// <summary>
        /// 标记名称重复的商品（红字）
        /// </summary>
        public void SignNameRepItem(IList<int> itemIds)
        {
            // Ids with no row are skipped.
            foreach (int itemId in itemIds)
            {
                DataGridViewRow row = this.FindRow(itemId);
                if (row != null)
                {
                    row.DefaultCellStyle.ForeColor = Color.Red;
                }
            }
        }

        public int GetRowsCount()
        {
            // AllowUserToAddRows is false, so this counts only item rows, with no blank
            // placeholder row.
            return this.dgvResult.Rows.Count;
        }

        public void DeleteRow(int itemId)
        {
            // Unknown ids are ignored.
            DataGridViewRow row = this.FindRow(itemId);
            if (row != null)
            {
                this.dgvResult.Rows.Remove(row);
            }
        }

        /// <summary>
        /// 本页面没有图片移动按钮，没有要隐藏的
        /// </summary>
        public void HidePicMoveButton()
        {
        }

        /// <summary>
        /// 添加水印之后按行重新读出商品
        /// </summary>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            // Maps row index to item id for the presenter, skipping indexes outside the grid so a
            // stale index cannot throw here.
            Dictionary<int, int> dicRowIndexAndItemId = new Dictionary<int, int>();
            foreach (int rowIndex in rowIndexList)
            {
                if (rowIndex >= 0 && rowIndex < this.dgvResult.Rows.Count)
                {
                    dicRowIndexAndItemId[rowIndex] = DataConvert.ToInt(this.dgvResult.Rows[rowIndex].Cells["ItemId"].Value);
                }
            }
            // The presenter returns reloaded items keyed by the same row indexes. Only the name
            // and photo cells are rewritten; other columns and the row colour stay as they were.
            foreach (KeyValuePair<int, Sp_item> rowIndexAndItem in this.TransDetailResultPresenter.GetSpitemByRowIndex(dicRowIndexAndItemId))
            {
                DataGridViewRow row = this.dgvResult.Rows[rowIndexAndItem.Key];
                row.Cells["ItemName"].Value = rowIndexAndItem.Value.Name;
                row.Cells["Photo"].Value = rowIndexAndItem.Value.Photo;
            }
        }

        /// <summary>
        /// 淘宝（无线）时显示生成手机详情按钮
        /// </summary>
        public void SetIsShowMobileDesc(bool isTransDetailTaobao)
        {
            this.btnCreateMobileDesc.Visible = isTransDetailTaobao;
        }

        public void ShowControls()
        {
            this.panelTop.Visible = true;
        }

        /// <summary>
        /// 勾选的商品
        /// </summary>
        public List<int> GetSelectedItemIdList()
        {
            // Walks rows top to bottom, so ids come out in grid order. An untouched check cell
            // holds null, so its value goes through DataConvert.ToBoolean rather than a cast.
            List<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in this.dgvResult.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["CheckBox"].Value))
                {
                    itemIdList.Add(DataConvert.ToInt(row.Cells["ItemId"].Value));
                }
            }
            return itemIdList;
        }

        /// <summary>
        /// 显示或隐藏每行的操作列
        /// </summary>
        public void SetShowBathNames(bool isShow)
        {
            // DeleteName is the per-row link column handled by dgvResult_CellContentClick.
            this.dgvResult.Columns["DeleteName"].Visible = isShow;
        }

        #endregion

        private DataGridViewRow FindRow(int itemId)
        {
            // Linear scan returning the first row whose ItemId converts to the given id, or null.
            // If ids repeat, only the topmost row is found.
            foreach (DataGridViewRow row in this.dgvResult.Rows)
            {
                if (DataConvert.ToInt(row.Cells["ItemId"].Value) == itemId)
                {
                    return row;
                }
            }
            return null;
        }

        private void SetRow(DataGridViewRow row, TransDetailItemViewEntity viewEntity)
        {
            // Cell names must match the columns built in InitializeComponent; an unknown name
            // throws at Cells[...].
            row.Cells["ItemId"].Value = viewEntity.ItemId;
            row.Cells["Photo"].Value = viewEntity.Photo;
            row.Cells["ItemName"].Value = viewEntity.ItemName;
            row.Cells["Price"].Value = viewEntity.Price;
            row.Cells["Num"].Value = viewEntity.Num;
            row.Cells["Code"].Value = viewEntity.Code;
            row.Cells["SortName"].Value = viewEntity.SortName;
            row.Cells["ShopSortNames"].Value = viewEntity.ShopSortNames;
            // Integrity is shown as text and also sets the row colour below: true gives black,
            // false gives red.
            row.Cells["Integrity"].Value = viewEntity.Integrity ? "完整" : "不完整";
            row.Cells["Modifyinfo"].Value = viewEntity.Modifyinfo;
            row.Cells["DeleteName"].Value = viewEntity.DeleteName;
            row.DefaultCellStyle.ForeColor = viewEntity.Integrity ? Color.Black : Color.Red;
        }

        #region UI事件

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string searchName = this.txtSearchName.Text.Trim();
            // Index 1 passes true, index 2 passes false, and index 0 (or no selection) uses the
            // overload without the flag.
            if (this.cbTransState.SelectedIndex == 1)
            {
                this.TransDetailResultPresenter.OnQueryTransferRecords(searchName, true);
            }
            else if (this.cbTransState.SelectedIndex == 2)
            {
                this.TransDetailResultPresenter.OnQueryTransferRecords(searchName, false);
            }
            else
            {
                this.TransDetailResultPresenter.OnQueryTransferRecords(searchName);
            }
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            List<int> itemIdList = this.GetSelectedItemIdList();
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选要检测的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.TransDetailResultPresenter.OnItemCheck(itemIdList);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<int> itemIdList = this.GetSelectedItemIdList();
            if (itemIdList.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选要删除的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The prompt shows the count; for example, three checked rows ask about 3 items. After
            // OK, each id is sent to the presenter in its own call.
            if (XtraMessageBox.Show("确定删除勾选的" + itemIdList.Count + "个商品吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            foreach (int itemId in itemIdList)
            {
                this.TransDetailResultPresenter.OnDeleteItem(itemId);
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Export needs at least one checked row before the presenter is called.
            if (this.GetSelectedItemIdList().Count <= 0)
            {
                XtraMessageBox.Show("请先勾选要导出的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.TransDetailResultPresenter.OnExportItem();
        }

        private void btnCreateMobileDesc_Click(object sender, EventArgs e)
        {
            List<int> itemIdList = this.GetSelectedItemIdList();
            // Returns silently, with no prompt, when nothing is checked or when NeedOrderHighVer
            // returns true for this feature.
            if (itemIdList.Count <= 0 || this.TransDetailResultPresenter.NeedOrderHighVer("一键生成手机详情"))
            {
                return;
            }
            List<int> rowIndexList = new List<int>();
            // rowIndexList is built in the same order as itemIdList, so entry i of each list
            // describes the same row.
            foreach (int itemId in itemIdList)
            {
                rowIndexList.Add(this.FindRow(itemId).Index);
            }
            this.TransDetailResultPresenter.OnCreateMobileDesc(itemIdList, rowIndexList);
        }

        /// <summary>
        /// 勾选的行：行号→商品ID
        /// </summary>
        private Dictionary<int, int> GetSelectedRowIndexAndItemId()
        {
            // Keys are row indexes, so every checked row appears once even when two rows share an
            // item id.
            Dictionary<int, int> dicRowIndexAndItemId = new Dictionary<int, int>();
            foreach (DataGridViewRow row in this.dgvResult.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["CheckBox"].Value))
                {
                    dicRowIndexAndItemId[row.Index] = DataConvert.ToInt(row.Cells["ItemId"].Value);
                }
            }
            return dicRowIndexAndItemId;
        }

        private void btnBatch_Click(object sender, EventArgs e)
        {
            // The point is relative to the button, so the menu opens just under its bottom-left
            // corner.
            this.menuBatch.Show(this.btnBatch, new Point(0, this.btnBatch.Height));
        }

        /// <summary>
        /// 批量操作菜单：先取勾选的商品(没有勾选时提示)，再交给Presenter
        /// </summary>
        private void menuBatch_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Closed first so it is not left open over the message boxes and dialogs the chosen
            // action may show.
            this.menuBatch.Close();
            Dictionary<int, int> dicRowIndexAndItemId = this.GetSelectedRowIndexAndItemId();
            if (dicRowIndexAndItemId.Count <= 0)
            {
                XtraMessageBox.Show("请先勾选要处理的商品", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A Dictionary's Keys and Values enumerate in matching order, so the two lists line
            // up. Rows 0 and 3 checked with ids 11 and 42 give itemIdList [11, 42] and
            // rowIndexList [0, 3].
            List<int> itemIdList = dicRowIndexAndItemId.Values.ToList();
            List<int> rowIndexList = dicRowIndexAndItemId.Keys.ToList();
            Dictionary<int, Sp_item> dicRowIndexAndItem = this.TransDetailResultPresenter.GetSpitemByRowIndex(dicRowIndexAndItemId);
            // Taken from the first item the presenter returns, or 0 when it returns none. Only the
            // name-optimization and filter actions use it.
            int sysId = dicRowIndexAndItem.Count > 0 ? dicRowIndexAndItem.Values.First().Sysid : 0;
            // The menu item Name set in InitializeComponent selects the action. A name with no
            // case does nothing beyond the lookups above.
            switch (e.ClickedItem.Name)
            {
                case "miModifyItem":
                    Dictionary<int, string> itemErrMsgDic = new Dictionary<int, string>();
                    foreach (KeyValuePair<int, int> rowIndexAndItemId in dicRowIndexAndItemId)
                    {
                        // Each item's current check text is read from its Modifyinfo cell, keyed
                        // by item id.
                        itemErrMsgDic[rowIndexAndItemId.Value] = DataConvert.ToString(this.dgvResult.Rows[rowIndexAndItemId.Key].Cells["Modifyinfo"].Value);
                    }
                    // itemIdList[0] is the first checked item; the empty case was turned away
                    // above.
                    this.TransDetailResultPresenter.OnModifyItemList(itemIdList, itemErrMsgDic, itemIdList[0]);
                    break;
                case "miWaterMark":
                    this.TransDetailResultPresenter.OnWaterMark(itemIdList, rowIndexList);
                    break;
                case "miRevertWaterMark":
                    this.TransDetailResultPresenter.OnRevertWaterMark(itemIdList);
                    break;
                case "miReversalPic":
                    this.TransDetailResultPresenter.ReversalPic(itemIdList);
                    break;
                case "miNameOptimization":
                    this.TransDetailResultPresenter.OnNameOptimization(itemIdList, sysId);
                    break;
                case "miCapFilter":
                    Dictionary<string, string> allItemIdAndNameList = new Dictionary<string, string>();
                    foreach (KeyValuePair<int, Sp_item> rowIndexAndItem in dicRowIndexAndItem)
                    {
                        // Maps each returned item's id, as a string, to its name. Only items the
                        // presenter returned are included.
                        allItemIdAndNameList[rowIndexAndItem.Value.Id.ToString()] = rowIndexAndItem.Value.Name;
                    }
                    this.TransDetailResultPresenter.CapFilter(sysId, allItemIdAndNameList);
                    break;
                case "miShowMobileDesc":
                    this.TransDetailResultPresenter.OnShowMobileDesc(itemIdList, rowIndexList);
                    break;
                case "miClearDesc":
                    // Two chained presenter calls: the first does the work, and its return value
                    // goes straight into the second.
                    this.TransDetailResultPresenter.OnShowClearCxDescResult(this.TransDetailResultPresenter.OnBathClearDesc(itemIdList));
                    break;
                case "miReplacePic":
                    this.TransDetailResultPresenter.OnShowReplacePicView(this.TransDetailResultPresenter.OnReplacePic(itemIdList));
                    break;
                case "miSellProPic":
                    this.TransDetailResultPresenter.SellProPicReplaceMainPic(itemIdList);
                    break;
                case "miMainPicToDesc":
                    // Passes the loaded Sp_item objects rather than ids.
                    this.TransDetailResultPresenter.CheckRequiredAndAdd(dicRowIndexAndItem.Values.ToList());
                    break;
                case "miUploadedPicToDesc":
                    this.TransDetailResultPresenter.UpdateSpitemContent(itemIdList);
                    break;
                case "miQuickCheckPicture":
                    this.TransDetailResultPresenter.OnQuickCheckPicture(itemIdList);
                    break;
                case "miShieldCheck":
                    this.TransDetailResultPresenter.OnQuickShieldCheck(itemIdList);
                    break;
            }
        }

        private void dgvResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header (row -1) is ignored. The check and delete columns are excluded so ticking
            // a box or clicking delete does not also open the editor.
            if (e.RowIndex >= 0 && this.dgvResult.Columns[e.ColumnIndex].Name != "CheckBox" && this.dgvResult.Columns[e.ColumnIndex].Name != "DeleteName")
            {
                this.TransDetailResultPresenter.OnModifyItem(DataConvert.ToInt(this.dgvResult.Rows[e.RowIndex].Cells["ItemId"].Value));
            }
        }

        private void dgvResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to clicks on the link in DeleteName, and deletes that single row's item
            // after its own confirmation.
            if (e.RowIndex < 0 || this.dgvResult.Columns[e.ColumnIndex].Name != "DeleteName")
            {
                return;
            }
            int itemId = DataConvert.ToInt(this.dgvResult.Rows[e.RowIndex].Cells["ItemId"].Value);
            if (XtraMessageBox.Show("确定删除这个商品吗？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                this.TransDetailResultPresenter.OnDeleteItem(itemId);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The last control added docks first, so panelTop claims the top strip and dgvResult fills
        /// the rest. ItemId and Photo are hidden columns that carry data for the lookups and for
        /// the watermark refresh.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.txtSearchName = new TextBox();
            this.cbTransState = new ComboBox();
            this.btnQuery = new SimpleButton();
            this.btnCheck = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.btnCreateMobileDesc = new SimpleButton();
            this.btnBatch = new SimpleButton();
            this.menuBatch = new ContextMenuStrip();
            this.dgvResult = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            //
            // txtSearchName
            //
            this.txtSearchName.Location = new Point(8, 9);
            this.txtSearchName.Name = "txtSearchName";
            this.txtSearchName.Size = new Size(180, 21);
            //
            // cbTransState
            //
            this.cbTransState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTransState.Items.AddRange(new object[] { "全部", "转换成功", "转换失败" });
            this.cbTransState.Location = new Point(196, 9);
            this.cbTransState.Name = "cbTransState";
            this.cbTransState.Size = new Size(90, 20);
            this.cbTransState.SelectedIndex = 0;
            //
            // buttons
            //
            this.btnQuery.Location = new Point(294, 7);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(60, 24);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            this.btnCheck.Location = new Point(362, 7);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new Size(60, 24);
            this.btnCheck.Text = "检测";
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            this.btnDelete.Location = new Point(430, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(60, 24);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnExport.Location = new Point(498, 7);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(60, 24);
            this.btnExport.Text = "导出";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            this.btnCreateMobileDesc.Location = new Point(566, 7);
            this.btnCreateMobileDesc.Name = "btnCreateMobileDesc";
            this.btnCreateMobileDesc.Size = new Size(100, 24);
            this.btnCreateMobileDesc.Text = "生成手机详情";
            this.btnCreateMobileDesc.Visible = false;
            this.btnCreateMobileDesc.Click += new EventHandler(this.btnCreateMobileDesc_Click);
            this.btnBatch.Location = new Point(674, 7);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Size = new Size(80, 24);
            this.btnBatch.Text = "批量操作";
            this.btnBatch.Click += new EventHandler(this.btnBatch_Click);
            //
            // menuBatch
            //
            this.menuBatch.Name = "menuBatch";
            this.menuBatch.Items.Add(new ToolStripMenuItem("修改商品") { Name = "miModifyItem" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("批量添加水印") { Name = "miWaterMark" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("去除水印") { Name = "miRevertWaterMark" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("主图左右翻转") { Name = "miReversalPic" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("替换主图") { Name = "miReplacePic" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("销售属性图片替换主图") { Name = "miSellProPic" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("主图加入描述") { Name = "miMainPicToDesc" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("描述中换上已上传的主图地址") { Name = "miUploadedPicToDesc" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("快速检查图片") { Name = "miQuickCheckPicture" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("图盾审核") { Name = "miShieldCheck" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("清理描述外链") { Name = "miClearDesc" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("查看手机详情") { Name = "miShowMobileDesc" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("名称优化") { Name = "miNameOptimization" });
            this.menuBatch.Items.Add(new ToolStripMenuItem("智能过滤") { Name = "miCapFilter" });
            this.menuBatch.ItemClicked += new ToolStripItemClickedEventHandler(this.menuBatch_ItemClicked);
            //
            // panelTop
            //
            this.panelTop.Controls.Add(this.txtSearchName);
            this.panelTop.Controls.Add(this.cbTransState);
            this.panelTop.Controls.Add(this.btnQuery);
            this.panelTop.Controls.Add(this.btnCheck);
            this.panelTop.Controls.Add(this.btnDelete);
            this.panelTop.Controls.Add(this.btnExport);
            this.panelTop.Controls.Add(this.btnCreateMobileDesc);
            this.panelTop.Controls.Add(this.btnBatch);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(980, 38);
            //
            // dgvResult
            //
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvResult.BackgroundColor = Color.White;
            this.dgvResult.Dock = DockStyle.Fill;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "CheckBox", HeaderText = "", FillWeight = 20 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemId", HeaderText = "ID", Visible = false });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Photo", HeaderText = "图片", Visible = false });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemName", HeaderText = "商品名称", ReadOnly = true, FillWeight = 200 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Price", HeaderText = "价格", ReadOnly = true, FillWeight = 50 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Num", HeaderText = "数量", ReadOnly = true, FillWeight = 40 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Code", HeaderText = "商家编码", ReadOnly = true, FillWeight = 70 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SortName", HeaderText = "类目", ReadOnly = true, FillWeight = 80 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ShopSortNames", HeaderText = "店铺分类", ReadOnly = true, FillWeight = 80 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Integrity", HeaderText = "完整性", ReadOnly = true, FillWeight = 50 });
            this.dgvResult.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Modifyinfo", HeaderText = "检测信息", ReadOnly = true, FillWeight = 160 });
            this.dgvResult.Columns.Add(new DataGridViewLinkColumn() { Name = "DeleteName", HeaderText = "操作", FillWeight = 40 });
            this.dgvResult.CellContentClick += new DataGridViewCellEventHandler(this.dgvResult_CellContentClick);
            this.dgvResult.CellDoubleClick += new DataGridViewCellEventHandler(this.dgvResult_CellDoubleClick);
            this.dgvResult.ContextMenuStrip = this.menuBatch;
            //
            // TransDetailResultView
            //
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.panelTop);
            this.Name = "TransDetailResultView";
            this.Size = new Size(980, 560);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
