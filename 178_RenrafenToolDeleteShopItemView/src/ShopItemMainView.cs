/*
 * Builds a WinForms page that lists the locally stored items of the selected shop, filters them by
 * state, merchant code and name, and sends the online keys of the ticked rows to the presenter to
 * delist or delete them. Each grid row keeps its item's Onlinekey in Tag, and GetCheckedOnlinekeys
 * turns the ticked rows into the key list. ShopItemMainPresenter must be set before ShowView,
 * because loading the shops runs a query through it at once. Long tasks report through
 * InitialProgressBar, ShowCurrentProgress and HideProgressBar. The action buttons stay disabled
 * while the bar is shown, and the grid is queried again when it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.DeleteShopItem.Common;
using Renrafen.Tool.DeleteShopItem.DbEntity;
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.Tool.DeleteShopItem.IView;
using Renrafen.Tool.DeleteShopItem.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.DeleteShopItem.View
{
    /// <summary>
    /// 店铺商品页面：选择淘宝店铺、下载商品列表、查找商品，下架或删除选中的商品
    /// </summary>
    public class ShopItemMainView : XtraUserControl, IShopItemMainView, IStop
    {
        /// <summary>
        /// 淘宝平台编号
        /// </summary>
        private const int TaobaoSysId = 1;

        /// <summary>
        /// cboShop holds Sys_shop objects and shows each one through its Name property;
        /// SelectedShopId reads the id back from the selected item.
        /// </summary>
        private ComboBox cboShop;
        private SimpleButton btnAddShop;
        /// <summary>
        /// The index (0 to 2) maps to the saleStates array in btnDownload_Click and is restored
        /// from user config by LoadSaleState.
        /// </summary>
        private ComboBox cboSaleState;
        private SimpleButton btnDownload;
        private SimpleButton btnRefreshSort;
        /// <summary>
        /// Local filter: QueryItems maps index 0 to state -1, index 1 to 1 and index 2 to 0.
        /// </summary>
        private ComboBox cboState;
        private TextBox txtCode;
        private TextBox txtName;
        private SimpleButton btnQuery;
        /// <summary>
        /// colCheck is the only editable column, and dgvItems_CellValueChanged recognises it by
        /// column index 0.
        /// </summary>
        private DataGridView dgvItems;
        private CheckBox chkAll;
        private Label lblCount;
        private SimpleButton btnDelisting;
        private SimpleButton btnDelete;
        /// <summary>
        /// The bar stays hidden until InitialProgressBar runs, and its visibility matches the
        /// disabled state of the action buttons.
        /// </summary>
        private RenrafenProgressBar progressBar;

        public ShopItemMainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates, places and wires every control by hand. cboState starts on 全部, so the first
        /// query is unfiltered, but cboSaleState has no selection until LoadSaleState runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboShop = new ComboBox();
            this.btnAddShop = new SimpleButton();
            this.cboSaleState = new ComboBox();
            this.btnDownload = new SimpleButton();
            this.btnRefreshSort = new SimpleButton();
            this.cboState = new ComboBox();
            this.txtCode = new TextBox();
            this.txtName = new TextBox();
            this.btnQuery = new SimpleButton();
            this.dgvItems = new DataGridView();
            this.chkAll = new CheckBox();
            this.lblCount = new Label();
            this.btnDelisting = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.progressBar = new RenrafenProgressBar();
            this.SuspendLayout();

            this.Controls.Add(NewLabel("店铺：", 10, 14));
            this.cboShop.Location = new Point(60, 10);
            this.cboShop.Size = new Size(200, 22);
            this.cboShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboShop.DisplayMember = "Name";
            this.cboShop.SelectedIndexChanged += new EventHandler(this.cboShop_SelectedIndexChanged);

            this.btnAddShop.Location = new Point(266, 9);
            this.btnAddShop.Size = new Size(80, 24);
            this.btnAddShop.Text = "添加店铺";
            this.btnAddShop.Click += new EventHandler(this.btnAddShop_Click);

            this.cboSaleState.Location = new Point(360, 10);
            this.cboSaleState.Size = new Size(90, 22);
            this.cboSaleState.DropDownStyle = ComboBoxStyle.DropDownList;
            // 下载范围：用户设置 SaleSate（Onsale 出售中，Instock 仓库中，空 全部）
            this.cboSaleState.Items.AddRange(new object[] { "出售中", "仓库中", "全部" });

            this.btnDownload.Location = new Point(456, 9);
            this.btnDownload.Size = new Size(100, 24);
            this.btnDownload.Text = "下载商品列表";
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);

            this.btnRefreshSort.Location = new Point(562, 9);
            this.btnRefreshSort.Size = new Size(100, 24);
            this.btnRefreshSort.Text = "更新店铺分类";
            this.btnRefreshSort.Click += new EventHandler(this.btnRefreshSort_Click);

            this.Controls.Add(NewLabel("状态：", 10, 46));
            this.cboState.Location = new Point(60, 42);
            this.cboState.Size = new Size(90, 22);
            this.cboState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboState.Items.AddRange(new object[] { "全部", "出售中", "仓库中" });
            this.cboState.SelectedIndex = 0;

            this.Controls.Add(NewLabel("商家编码：", 160, 46));
            this.txtCode.Location = new Point(230, 42);
            this.txtCode.Size = new Size(120, 22);

            this.Controls.Add(NewLabel("商品名称：", 360, 46));
            this.txtName.Location = new Point(430, 42);
            this.txtName.Size = new Size(150, 22);

            this.btnQuery.Location = new Point(590, 41);
            this.btnQuery.Size = new Size(72, 24);
            this.btnQuery.Text = "查询";
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);

            this.dgvItems.Location = new Point(10, 74);
            this.dgvItems.Size = new Size(740, 330);
            this.dgvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.AutoGenerateColumns = false;
            DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn();
            colCheck.Name = "colCheck";
            colCheck.HeaderText = "选择";
            colCheck.Width = 40;
            this.dgvItems.Columns.Add(colCheck);
            this.dgvItems.Columns.Add(NewColumn("colName", "商品名称", 240));
            this.dgvItems.Columns.Add(NewColumn("colCode", "商家编码", 90));
            this.dgvItems.Columns.Add(NewColumn("colPrice", "价格", 60));
            this.dgvItems.Columns.Add(NewColumn("colNums", "数量", 50));
            this.dgvItems.Columns.Add(NewColumn("colState", "状态", 70));
            this.dgvItems.Columns.Add(NewColumn("colShopSort", "店铺分类", 90));
            this.dgvItems.Columns.Add(NewColumn("colListTime", "上架时间", 120));
            this.dgvItems.CellValueChanged += new DataGridViewCellEventHandler(this.dgvItems_CellValueChanged);
            this.dgvItems.CurrentCellDirtyStateChanged += new EventHandler(this.dgvItems_CurrentCellDirtyStateChanged);

            this.chkAll.Location = new Point(10, 412);
            this.chkAll.Size = new Size(60, 22);
            this.chkAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkAll.Text = "全选";
            this.chkAll.Click += new EventHandler(this.chkAll_Click);

            this.lblCount.Location = new Point(80, 416);
            this.lblCount.Size = new Size(300, 18);
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.btnDelisting.Location = new Point(530, 410);
            this.btnDelisting.Size = new Size(105, 26);
            this.btnDelisting.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDelisting.Text = "下架选中商品";
            this.btnDelisting.Click += new EventHandler(this.btnDelisting_Click);

            this.btnDelete.Location = new Point(645, 410);
            this.btnDelete.Size = new Size(105, 26);
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDelete.Text = "删除选中商品";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.progressBar.Location = new Point(10, 442);
            this.progressBar.Size = new Size(740, 62);
            this.progressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar.Visible = false;

            this.Controls.Add(this.cboShop);
            this.Controls.Add(this.btnAddShop);
            this.Controls.Add(this.cboSaleState);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.btnRefreshSort);
            this.Controls.Add(this.cboState);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnDelisting);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.progressBar);
            this.Name = "ShopItemMainView";
            this.Size = new Size(760, 510);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Labels are only added to Controls and never referenced again, so no field holds them.
        /// </summary>
        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Text = text;
            return label;
        }

        /// <summary>
        /// Every text column is read-only, which leaves colCheck as the only cell the user can
        /// edit.
        /// </summary>
        private static DataGridViewTextBoxColumn NewColumn(string name, string headerText, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = name;
            column.HeaderText = headerText;
            column.Width = width;
            column.ReadOnly = true;
            return column;
        }

        #region IShopItemMainView 成员

        /// <summary>
        /// Only Stop checks this for null; QueryItems and every button handler call through it
        /// directly.
        /// </summary>
        public IShopItemMainPresenter ShopItemMainPresenter { get; set; }

        /// <summary>
        /// 显示页面：刷新店铺和商品列表
        /// </summary>
        public void ShowView()
        {
            // The host view is looked up by CommonData.ToolCode; when none is registered, the page
            // is not displayed but still loads its data.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // The sale state is restored first. LoadShops then selects the saved ShopId (default
            // 0), falls back to the first shop when nothing matches, and runs the first query.
            LoadSaleState();
            LoadShops(DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode, "ShopId", "0")));
            SetButtonsEnabled(true);
        }

        /// <summary>
        /// 显示商品下载页面
        /// </summary>
        public void LoadRefItemListView(UserControl downloadView)
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(downloadView);
            }
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int curValue)
        {
            // The buttons are disabled before the bar appears, so a second download, delisting or
            // delete cannot start; HideProgressBar enables them again.
            SetButtonsEnabled(false);
            this.progressBar.Initial(taskInfo, maxValue, curValue);
            this.progressBar.Visible = true;
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.progressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }

        /// <summary>
        /// 下架、删除结束：隐藏进度，重新查询商品
        /// </summary>
        public void HideProgressBar()
        {
            this.progressBar.Visible = false;
            SetButtonsEnabled(true);
            // Querying again rebuilds the grid from local data and clears every tick and the
            // select-all box.
            QueryItems();
        }

        #endregion

        #region IStop 成员

        /// <summary>
        /// 关闭工具时停止下架、删除
        /// </summary>
        public void Stop()
        {
            // Stop can be called before a presenter is attached, and in that case there is nothing
            // to stop.
            if (ShopItemMainPresenter == null)
            {
                return;
            }
            // The two services are checked separately, and each one is stopped only while its
            // InExc flag is set.
            if (ShopItemMainPresenter.DeleteShopItemListTaobaoService.InExc)
            {
                ShopItemMainPresenter.DeleteShopItemListTaobaoService.Stop();
            }
            if (ShopItemMainPresenter.DelistingListTaobaoService.InExc)
            {
                ShopItemMainPresenter.DelistingListTaobaoService.Stop();
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 when no shop is selected; callers treat 0 or less as "no shop".
        /// </summary>
        private int SelectedShopId
        {
            get
            {
                Sys_shop shop = this.cboShop.SelectedItem as Sys_shop;
                return shop == null ? 0 : shop.Id;
            }
        }

        private void LoadSaleState()
        {
            // Read under the upper-cased tool code, the same key btnDownload_Click writes, with
            // Onsale as the default. Onsale maps to index 0, Instock to index 1 and any other
            // value to index 2 (全部).
            string saleState = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SaleSate", "Onsale"));
            if (saleState == "Onsale")
            {
                this.cboSaleState.SelectedIndex = 0;
            }
            else if (saleState == "Instock")
            {
                this.cboSaleState.SelectedIndex = 1;
            }
            else
            {
                this.cboSaleState.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// 加载淘宝店铺，选中指定的店铺
        /// </summary>
        private void LoadShops(int shopId)
        {
            // The handler is detached while the list is rebuilt, so clearing and selecting items
            // does not start a query on each change; one QueryItems runs at the end instead.
            this.cboShop.SelectedIndexChanged -= new EventHandler(this.cboShop_SelectedIndexChanged);
            this.cboShop.Items.Clear();
            // Only shops of TaobaoSysId are listed; a null result leaves the combo empty.
            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(new int[] { TaobaoSysId });
            if (shops != null)
            {
                foreach (Sys_shop shop in shops)
                {
                    this.cboShop.Items.Add(shop);
                    if (shop.Id == shopId)
                    {
                        this.cboShop.SelectedItem = shop;
                    }
                }
            }
            // When shopId matched no shop (for example 0 on first use), the first shop is chosen.
            // With no shops at all the index stays -1, SelectedShopId returns 0 and the query
            // shows no rows.
            if (this.cboShop.SelectedIndex < 0 && this.cboShop.Items.Count > 0)
            {
                this.cboShop.SelectedIndex = 0;
            }
            this.cboShop.SelectedIndexChanged += new EventHandler(this.cboShop_SelectedIndexChanged);
            QueryItems();
        }

        /// <summary>
        /// 查询本地（已下载）的商品
        /// </summary>
        private void QueryItems()
        {
            // Rows and the select-all box are reset together, so chkAll never claims rows that are
            // gone.
            this.dgvItems.Rows.Clear();
            this.chkAll.Checked = false;
            int shopId = SelectedShopId;
            IList<Shop_item> items = null;
            if (shopId > 0)
            {
                // state stays -1 for index 0 (全部). For example, choosing 仓库中 (index 2) passes
                // state 0.
                int state = -1;
                if (this.cboState.SelectedIndex == 1)
                {
                    state = 1;
                }
                else if (this.cboState.SelectedIndex == 2)
                {
                    state = 0;
                }
                // Code and name are trimmed before being passed on as filters.
                items = ShopItemMainPresenter.GetShopItemLstByShopId(shopId, state, this.txtCode.Text.Trim(), this.txtName.Text.Trim());
            }
            if (items != null)
            {
                foreach (Shop_item item in items)
                {
                    // Values are given in column order, with false for colCheck. The price keeps
                    // two decimals (12.5 becomes 12.50) and the list time is shown to the minute.
                    int index = this.dgvItems.Rows.Add(false, item.Name, item.Code, item.Price.ToString("0.00"), item.Nums,
                        GetStateName(item.State), item.Shopsortnames, item.Listtime.ToString("yyyy-MM-dd HH:mm"));
                    // GetCheckedOnlinekeys reads this Tag back to build the keys for delisting or
                    // deletion.
                    this.dgvItems.Rows[index].Tag = item.Onlinekey;
                }
            }
            ShowCount();
        }

        /// <summary>
        /// Any code not listed, including 0, is shown as 仓库中.
        /// </summary>
        private static string GetStateName(int state)
        {
            switch (state)
            {
                case 1:
                    return "出售中";
                case 9:
                    return "已售完";
                case -1:
                    return "违规下架";
                default:
                    return "仓库中";
            }
        }

        private IList<string> GetCheckedOnlinekeys()
        {
            // Keys are collected in grid order, and a ticked row without a Tag is skipped.
            List<string> onlinekeys = new List<string>();
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                if (DataConvert.ToBoolean(row.Cells["colCheck"].Value) && row.Tag != null)
                {
                    onlinekeys.Add(row.Tag.ToString());
                }
            }
            return onlinekeys;
        }

        private void ShowCount()
        {
            // Example: 50 rows with 3 ticked shows 共50个商品，已选择3个.
            this.lblCount.Text = "共" + this.dgvItems.Rows.Count + "个商品，已选择" + GetCheckedOnlinekeys().Count + "个";
        }

        /// <summary>
        /// Only the action buttons are toggled; the combos, text boxes, grid and check boxes stay
        /// usable during a task.
        /// </summary>
        private void SetButtonsEnabled(bool enabled)
        {
            this.btnAddShop.Enabled = enabled;
            this.btnDownload.Enabled = enabled;
            this.btnRefreshSort.Enabled = enabled;
            this.btnQuery.Enabled = enabled;
            this.btnDelisting.Enabled = enabled;
            this.btnDelete.Enabled = enabled;
        }

        private void cboShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            QueryItems();
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            // The shop list is reloaded only when AddNewShop returns true, and the current shop
            // stays selected.
            if (ShopItemMainPresenter.AddNewShop(TaobaoSysId))
            {
                LoadShops(SelectedShopId);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            int shopId = SelectedShopId;
            // Without a shop the handler stops here, before any setting is saved.
            if (shopId <= 0)
            {
                XtraMessageBox.Show("请选择店铺", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Index 0 maps to Onsale, 1 to Instock and 2 to the third entry (全部). Math.Max turns
            // index -1 (no selection) into 0, so Onsale is saved.
            string[] saleStates = new string[] { "Onsale", "Instock", "" };
            // Both settings are written before the download starts, so the next ShowView restores
            // this shop and scope even if the start fails.
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SaleSate", saleStates[Math.Max(0, this.cboSaleState.SelectedIndex)]);
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode, "ShopId", shopId.ToString());
            string errorInfo;
            // Errors come back in errorInfo rather than as exceptions; a null or empty value shows
            // no message.
            ShopItemMainPresenter.StartDownloadShopItemByShop(shopId, out errorInfo);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnRefreshSort_Click(object sender, EventArgs e)
        {
            // Unlike the download button, this does nothing and shows no message when no shop is
            // selected.
            int shopId = SelectedShopId;
            if (shopId > 0)
            {
                ShopItemMainPresenter.RefreshShopShopSort(shopId);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryItems();
        }

        private void btnDelisting_Click(object sender, EventArgs e)
        {
            // true selects delisting; false selects deletion, which adds a cannot-be-restored line
            // to the confirmation.
            OperateCheckedItems("下架", true);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            OperateCheckedItems("删除", false);
        }

        /// <summary>
        /// 下架或删除选中的商品
        /// </summary>
        private void OperateCheckedItems(string operateName, bool delisting)
        {
            // Nothing reaches the presenter unless at least one row is ticked and the user answers
            // OK.
            IList<string> onlinekeys = GetCheckedOnlinekeys();
            if (onlinekeys.Count == 0)
            {
                XtraMessageBox.Show("请选择要" + operateName + "的商品", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string message = "确定要从店铺中" + operateName + "选中的" + onlinekeys.Count + "个商品吗？";
            if (!delisting)
            {
                message += Environment.NewLine + "删除的商品不能恢复。";
            }
            if (XtraMessageBox.Show(message, "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            string errorInfo;
            if (delisting)
            {
                // Both calls get the selected shop id and the keys of the ticked rows, and report
                // any problem through errorInfo.
                ShopItemMainPresenter.DelistingShopItemOnlinekey(SelectedShopId, onlinekeys, out errorInfo);
            }
            else
            {
                ShopItemMainPresenter.DeleteShopItemOnlinekey(SelectedShopId, onlinekeys, out errorInfo);
            }
            if (!string.IsNullOrEmpty(errorInfo))
            {
                XtraMessageBox.Show(errorInfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void chkAll_Click(object sender, EventArgs e)
        {
            // The handler uses Click, not CheckedChanged, so the programmatic reset in QueryItems
            // does not tick or clear rows. By the time Click fires, Checked already holds the new
            // state.
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                row.Cells["colCheck"].Value = this.chkAll.Checked;
            }
            ShowCount();
        }

        private void dgvItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the check-box edit at once, so CellValueChanged fires on the click itself
            // and the count stays current.
            if (this.dgvItems.IsCurrentCellDirty)
            {
                this.dgvItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dgvItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only changes to colCheck (column 0) in data rows update the count; header events
            // have RowIndex -1.
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                ShowCount();
            }
        }
    }
}
