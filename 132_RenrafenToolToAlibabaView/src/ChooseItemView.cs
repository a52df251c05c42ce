/*
 * Hosts an embedded Chromium browser in which the user finds products, and turns what is on screen
 * into download requests handed to Presenter. Product detection is left to Presenter.GetPrdInfo:
 * IsPrdUrl, both context menus, the whole-page scan in GetCefWebDicKeyAndProductInfo and
 * AddToDataGrid all ask it whether a URL is a product and use the ProductInfo it returns. Queued
 * items come back through BindGridView into dgvSnatchItemList. From there they can be opened,
 * deleted, exported to CSV, or passed on by btnNext_Click, which also tears down the browser.
 * ShowControl must run before any page scan, because it fills the name-prefix list that the scan
 * filters link text against. Presenter must be assigned before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.BaseDBOperate;
using Renrafen.Tool; 
using Renrafen.Tool.ToAlibaba.IView;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ToAlibaba.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.BLL;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Engine; 
using System.Text.RegularExpressions;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.CommOperate.IOSimulate;
using System.IO;
using Renrafen.CommonUtil.Net;
using Renrafen.CommonUtil.AppInformation;
using Renrafen.Tool.ComModule.CommOperate;
using Renrafen.Tool.ComModule.Commom;
using NetDimension.NanUI.HostForm;
using Renrafen.ToolBox.Common;
using HtmlAgilityPack;
using Renrafen.CommonUtil.DataCollect;
using BatchSnatchView = Renrafen.Tool.Snatch.View.BatchSnatchView;
using BatchSnatchView_New = Renrafen.Tool.Snatch.View.BatchSnatchView_New;

namespace Renrafen.Tool.ToAlibaba.View
{
    public partial class ChooseItemView : DevExpress.XtraEditors.XtraUserControl, IChooseItemView, IViewBase
    {

        #region 变量
        /// <summary>
        /// 设置是否只有阿里巴巴能发布商品功能
        /// </summary>
        private bool _isOnlyShowAlibaba = true;
        /// <summary>
        /// Link texts that start with one of these strings are rejected as product names; the list
        /// is set only in ShowControl from GetSpecificPrdNamesPrefix and is read by
        /// CheckPrdNamePrefix.
        /// </summary>
        private List<string> lstSpecificPrdNamePrefix;
        /// <summary>
        /// Replaced by a new instance on every Navigate call and used there only to validate the
        /// address box text.
        /// </summary>
        private Renrafen.Tool.ComModule.CommOperate.Common.WebBrowserController webBrowserController;
        /// <summary>
        /// Shared by several handlers, including the thread-pool task started in
        /// tsDownloadCurrentPrd_Click; each writer assigns a fresh LinkInfo before filling and
        /// sending it, so no handler relies on a value left by another.
        /// </summary>
        private LinkInfo linkItem;

        /// <summary>
        /// Last href recorded by the document click and context-menu handlers; cmsWeb_Opening shows
        /// the single-item entry only when this is a product URL, and copies it into that entry's
        /// Tag.
        /// </summary>
        private string currentLinkUrl = string.Empty;

        /// <summary>
        /// Query parameter name under which linkHowToSnatch_Click appends the signed-in user's
        /// sequence to the help address.
        /// </summary>
        private const string SEC_ID = "secId";

        /// <summary>
        /// Last non-empty href seen by the document handlers; wb_NewWindow loads it in place of a
        /// cancelled new window.
        /// </summary>
        private string _clickUrl = string.Empty;

        #region 右键菜单
        /// <summary>
        /// Command ids for the custom Chromium context menu. CEF reserves 26500 to 28500 for user
        /// commands, so these values must stay in that range and stay distinct, because
        /// OnContextMenuCommand matches on them exactly.
        /// </summary>
        private static readonly int SnatchItemCID = 26501;          //抓取该商品
        private static readonly int SnatchDldWholePrdCID = 26502;   //抓取整页商品
        private static readonly int SnatchDldWholeShopPrdCID = 26503;//抓取整店商品
        private static readonly int SnatchCurrentPrdCID = 26504;    //抓取当前网址商品
        private static readonly int SnatchBatchCID = 26505;         //批量抓取
        private static readonly int SnatchTipsCID = 26506;          //按向导抓取
        private static readonly int SnatchBackCID = 26507;  //返回
        #endregion
        #endregion

        #region 构造函数
        public ChooseItemView()
        {
            InitializeComponent();
            // InitColumns must follow InitializeComponent because the grid only exists after it;
            // it replaces any designer columns with the fixed layout that the rest of the class
            // reads by column name.
            InitColumns();

            // The Chromium control is disposed when the handle goes away; the handler checks wb
            // for null because btnNext_Click may already have disposed it and cleared the field.
            this.HandleDestroyed += ChooseItemView_HandleDestroyed;

            // Popups, the page's right-click menu and load completion are handled by the CEF
            // events wired here; the handlers sit near the end of the class.
            wb.LifeSpanHandler.OnBeforePopup += new Chromium.Event.CfxOnBeforePopupEventHandler(LifeSpanHandler_OnBeforePopup);
            wb.ContextMenuHandler.OnBeforeContextMenu += new Chromium.Event.CfxOnBeforeContextMenuEventHandler(ContextMenuHandler_OnBeforeContextMenu);
            wb.ContextMenuHandler.OnContextMenuCommand += new Chromium.Event.CfxOnContextMenuCommandEventHandler(ContextMenuHandler_OnContextMenuCommand);
             
            this.wb.LoadHandler.OnLoadEnd += new Chromium.Event.CfxOnLoadEndEventHandler(LoadHandler_OnLoadEnd);

            // With the flag set, the Paipai favourite is hidden while the Taobao and Alibaba
            // entries stay visible.
            if (this._isOnlyShowAlibaba)
            {
                tsPaiPai.Visible = !this._isOnlyShowAlibaba;
            }
            // Address box and browser start on the same page, and LoadHandler_OnLoadEnd later
            // overwrites the box with the address the browser actually loaded.
            tscmbSite.Text = "www.shophelper.example";
            this.wb.Chromium.LoadUrl("www.shophelper.example");

            // Both options default to false when no user setting exists; the keys, including the
            // spelling "SnacthFilter", must match the ones btnNext_Click writes, or the saved
            // state is never read back.
            cbSnatchFilter.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode.ToUpper(), "SnacthFilter", "false"));
            ckSnatchPromoPrice.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode.ToUpper(), "SnatchPromoPrice", "false"));
        }

        /// <summary>
        /// 销毁事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChooseItemView_HandleDestroyed(object sender, EventArgs e)
        {
            // wb is null once btnNext_Click has handed the list on and released the browser.
            if (wb != null)
            {
                wb.Dispose();
            }
        }
        /// <summary>
        /// 显示自定义控件
        /// </summary>
        public void ShowControl(string[] urls, bool isShowSnatchShop)
        {
            isShowSnatchShop = true;
            // The toolbar drop-down and the WinForms right-click menu share one visibility value
            // for their whole-shop entries.
            tsDownloadWholeShopPrd.Visible = isShowSnatchShop;
            tsMenuItemDownloadWholeShopPrd.Visible = isShowSnatchShop;

            // The address history is rebuilt from urls on each call, and null or empty entries are
            // skipped.
            tscmbSite.Items.Clear();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    if (string.IsNullOrEmpty(url))
                    {
                        continue;
                    }

                    // The count is checked before each add, so at most 11 addresses reach the
                    // list: with 11 already present, the next one is dropped and the loop stops.
                    if (tscmbSite.Items.Count > 10)
                    {
                        break;
                    }
                    tscmbSite.Items.Add(url);
                }
            }

            // Asks the tool host for the view registered under this tool code and, if one exists,
            // lets it display this control.
            ToolViewBase tool = ToolInfo.GetToolView(Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode);
            if (tool != null)
            {
                tool.DisplayView(this);
            }

            // Filled here, so page scanning in GetCefWebDicKeyAndProductInfo only works once
            // ShowControl has been called; before that the prefix list is null.
            this.lstSpecificPrdNamePrefix = GetSpecificPrdNamesPrefix();
        }

        /// <summary>
        /// 显示自定义控件
        /// </summary>
        public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop)
        {
            // Sets up the address history and menu visibility first, then fills the grid with the
            // queued items.
            ShowControl(urls, isShowSnatchShop);

            BindGridView(waitDownLoadItemList);
        }
        #endregion

        #region 绑定DataGrid
        /// <summary>
        /// 绑定网格
        /// </summary>
        /// <param name="list"></param>
        public void BindGridView(IList<Sp_waitDownloadItem> list)
        {
            // Binding may be requested from a worker thread; ToolServer.InvokeLabel serves as the
            // marshalling target, and Invoke blocks until StartBindGrid has run on the UI thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartBindGridDelagate stbg = new StartBindGridDelagate(StartBindGrid);
                ToolServer.InvokeLabel.Invoke(stbg, new object[] { list });
            }
            else
            {
                StartBindGrid(list);
            }
        }

        /// <summary>
        /// Signature matches StartBindGrid so it can be passed through Control.Invoke.
        /// </summary>
        private delegate void StartBindGridDelagate(IList<Sp_waitDownloadItem> list);

        /// <summary>
        /// 绑定网格
        /// </summary>
        /// <param name="list"></param>
        private void StartBindGrid(IList<Sp_waitDownloadItem> list)
        {
            // A null or empty list leaves the grid as it is rather than clearing it, so passing no
            // items cannot empty the grid.
            if (list == null || list.Count == 0)
                return;
            // Existing rows are disposed and then cleared before the new list is written, so the
            // grid shows only the latest list.
            for (int i = 0; i < dgvSnatchItemList.Rows.Count; i++)
            {
                dgvSnatchItemList.Rows[i].Dispose();
            }
            dgvSnatchItemList.Rows.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                Sp_waitDownloadItem download = new Sp_waitDownloadItem();

                // Rows are added empty and then filled by column name; those names are fixed in
                // InitColumns.
                int rowIndex = dgvSnatchItemList.Rows.Add();
                DataGridViewRow row = dgvSnatchItemList.Rows[rowIndex];

                row.Cells["Id"].Value = list[i].Id;
                // SysId keeps the raw platform number; the switch below maps 1, 2 and 7 to display
                // names and leaves SysName empty for any other value.
                row.Cells["SysId"].Value = list[i].Sysid;
                //数据来源
                switch (list[i].Sysid)
                {
                    case 1:
                        row.Cells["SysName"].Value = "淘宝网";
                        break;
                    case 2:
                        row.Cells["SysName"].Value = "拍拍网";
                        break;
                    case 7:
                        row.Cells["SysName"].Value = "阿里巴巴";
                        break;
                }
                row.Cells["Name"].Value = list[i].Name;
                row.Cells["Delete"].Value = "删除";
                // OnlineKey is the key used to delete the queued item and, in btnNext_Click, to
                // decide whether a row is passed on.
                row.Cells["OnlineKey"].Value = list[i].Onlinekey;

                if (!list[i].Detailurl.Contains("http") && !list[i].Detailurl.Contains("https"))
                {
                    list[i].Detailurl = list[i].Detailurl.Replace("//", "https://");
                }

                row.Cells["Detailurl"].Value = list[i].Detailurl;
            }

            // Row headers are renumbered after every bind so they read 1 to n.
            SortGridRowHeaderIndex(dgvSnatchItemList);


            // An oversized list is still shown in full; the user is only warned here, and
            // btnNext_Click is where more than 5000 items are refused.
            if (list.Count > 5000)
            {
                XtraMessageBox.Show("单次抓取的商品数量不能大于5000，请删除超过数量的待抓取商品，并单击“下一步”，以开始下载待抓取的商品");
            }
        }

        /// <summary>
        /// 对DataGridView的行索引进行重新排序
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Only visible rows are numbered, so hidden rows leave no gaps: visible, hidden,
            // visible rows get headers "1", unchanged, "2".
            int index = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvGrid.Rows[i].HeaderCell.Value = index.ToString();
                    index++;
                }
            }
        }

        /// <summary>
        /// 单元格鼠标按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvSnatchItemList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Presses on the row or column headers arrive with index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            // After the user confirms, the item is first removed from the presenter's queue by
            // OnlineKey and then from the grid.
            if (dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Delete")
            {
                DialogResult result = XtraMessageBox.Show("您确定删除此抓取的商品吗？", "抓取商品提示", MessageBoxButtons.OKCancel);
                if (result.Equals(DialogResult.OK))
                {
                    string onlineKey = DataConvert.ToString(dgvSnatchItemList.Rows[e.RowIndex].Cells["OnlineKey"].Value);

                    Presenter.DeleteWaitDownLoad(onlineKey);

                    dgvSnatchItemList.Rows.Remove(dgvSnatchItemList.Rows[e.RowIndex]);
                }
            }

            // Pressing the product name opens its detail address in the embedded browser.
            if (dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Name")
            {
                wb.Chromium.LoadUrl(DataConvert.ToString(dgvSnatchItemList.Rows[e.RowIndex].Cells["Detailurl"].Value));
            }

            // Renumbering runs after every cell press so numbers stay contiguous after a deletion.
            SortGridRowHeaderIndex(dgvSnatchItemList);

        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 初始化列
        /// </summary>
        private void InitColumns()
        {
            // Column names added here are the contract for the rest of the class. StartBindGrid
            // and the handlers read cells by these names. TransformRow copies each cell into the
            // Sp_waitDownloadItem property whose name matches it, ignoring case, such as SysId
            // into Sysid.
            dgvSnatchItemList.Columns.Clear();
            
            //添加复选框
            //##因为复选框列必须是第一列，后面添加的所有列都应往这个方法下面添加
            this.dgvSnatchItemList.AddCheckBoxColumn();

            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Id", ValueType = typeof(int), HeaderText = "", Visible = false });

            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SysId", ValueType = typeof(int), HeaderText = "", Visible = false });

            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "SysName", ValueType = typeof(string), HeaderText = "所属平台", Width = 100, Visible = true});

            this.dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn() {Name="Name", AutoSizeMode= DataGridViewAutoSizeColumnMode.Fill, ValueType = typeof(string), HeaderText = "商品名称", Visible = true });

            // The Delete column holds the fixed text written in StartBindGrid;
            // dgvSnatchItemList_CellMouseDown treats a press in it as a delete request.
            this.dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn() { Name = "Delete", HeaderText = "删除", Width = 80 , Visible = true});

            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "OnlineKey", ValueType = typeof(string), HeaderText = "", Visible = false });

            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Detailurl", ValueType = typeof(string), HeaderText = "", Visible = false });
        }

        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // An empty grid is rejected before any row is converted.
            if (dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("您还没有抓取商品，无法进行下一步", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IList<Sp_waitDownloadItem> list = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem download =null;
            for (int i = 0; i < dgvSnatchItemList.Rows.Count; i++)
            {
                // Every row is converted, checked or not, and rows whose OnlineKey is empty are
                // left out of the list.
                download = TransformRow<Sp_waitDownloadItem>(dgvSnatchItemList.Rows[i]);
                if (!string.IsNullOrEmpty(download.Onlinekey))
                {
                    list.Add(download);
                }
            }

            if (list == null || list.Count == 0)
            {
                XtraMessageBox.Show("请选取您要下载的抓取过的商品", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //单次最多可抓取5000条
            if (list.Count > 5000)
            {
                XtraMessageBox.Show("单次抓取的最大商品数量为5000条，超过5000条请分次抓取。", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Both checkbox states are saved under the same keys the constructor reads them from,
            // before the presenter moves on.
            ToolServer.ConfigData.SetUserConfig("AppConfig", Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode.ToUpper(), "SnacthFilter", this.cbSnatchFilter.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", Renrafen.Tool.ToAlibaba.Common.CommonData.ToolCode.ToUpper(), "SnatchPromoPrice", this.ckSnatchPromoPrice.Checked.ToString());

            // Control passes to the presenter's next step with the list; after this call the view
            // releases its browser.
            Presenter.OnNextStep(list);


            try
            {
            // The browser and the outer split container are detached and disposed. Their fields
            // are set to null first, so handlers that test wb for null, such as
            // LoadHandler_OnLoadEnd and ChooseItemView_HandleDestroyed, skip the disposed control.
            // Any failure here is only logged.
            var tmp1= wb;
            wb = null;
                tmp1.Parent = null;
                tmp1.Dispose();

             
                var tmp2= splitContainer1;
            splitContainer1 = null;
                tmp2.Parent = null;
                tmp2.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 删除选定商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkDeleteItem_Click(object sender, EventArgs e)
        {
            // Each selected row is removed from the presenter's queue by its OnlineKey and then
            // from the grid, and the remaining rows are renumbered afterwards.
            string onlineKey = String.Empty;
            foreach (DataGridViewRow rw in dgvSnatchItemList.SelectedRows)
            {
                onlineKey = DataConvert.ToString(rw.Cells["OnlineKey"].Value);

                Presenter.DeleteWaitDownLoad(onlineKey);

                dgvSnatchItemList.Rows.Remove(rw);
                rw.Dispose();
            }

            SortGridRowHeaderIndex(dgvSnatchItemList);
        }

        private void tsBtnShowList_Click(object sender, EventArgs e)
        {
        }

        private void tsbtnHideList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 后退
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            try
            {
                // Back and forward are guarded by the browser's own history flags, and exceptions
                // are logged rather than shown.
                if (wb.Browser.CanGoBack)
                {
                    wb.Browser.GoBack();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex, "后退时出现异常");
            }
        }

        /// <summary>
        /// 前进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            try
            {
                if (wb.Browser.CanGoForward)
                {
                    wb.Browser.GoForward();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex, "前进时出现异常");
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Stops the current page load in the embedded browser.
            wb.Browser.StopLoad();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Reload failures are logged and not shown to the user.
                wb.Browser.Reload();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 转到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // The Go button, Enter in the address box, Enter on the control and choosing a history
            // entry all route through Navigate, so validation and the presenter notification
            // happen in one place.
            Navigate();
        }

        private void tscmbSite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Navigate();
            }
        }

        private void tscmbSite_Click(object sender, EventArgs e)
        {
            // A click on an unfocused address box selects all of its text, so typing replaces the
            // address.
            if (!tscmbSite.Focused)
            {
                tscmbSite.SelectAll();
            }
        }

        private void tscmbSite_DropDown(object sender, EventArgs e)
        {
            // Each time the history list opens, the presenter is asked to show its addresses.
            Presenter.ShowUrls();
        }

        private void tsRENRAFEN_Click(object sender, EventArgs e)
        {
            // Favourite entries load directly and bypass Navigate, so no URL check is done and
            // Presenter.OnNavigateNewUrl is not called for them.
            tscmbSite.Text = "http://www.shophelperclub.example/";
            wb.Chromium.LoadUrl(tscmbSite.Text);
        }

        private void tsTaoBao_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.taobao.com/";
            wb.Chromium.LoadUrl(tscmbSite.Text);
        }

        private void tsPaiPai_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.paipai.com/";
            wb.Chromium.LoadUrl(tscmbSite.Text);
        }

        private void tsAlibaba_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.alibaba.cn/";
            wb.Chromium.LoadUrl(tscmbSite.Text);
        }

        /// <summary>
        /// 抓取当前网址商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDownloadCurrentPrd_Click(object sender, EventArgs e)
        {
            // The work runs on a thread-pool task; linkItem starts from the browser's current
            // address.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                linkItem = new LinkInfo();
                linkItem.LinkUrl = wb.Url.ToString();
                // The name comes first from the visible navigation entry's title; every link in
                // the chain is checked for null before use.
                if (wb.Browser != null && wb.Browser.Host != null && wb.Browser.Host.VisibleNavigationEntry != null)
                {
                    linkItem.LinkName = wb.Browser.Host.VisibleNavigationEntry.Title;
                }

                // Fallback when no title was found: the page DOM is fetched and the first title
                // element is matched case-insensitively across lines, with a site suffix removed
                // from the result.
                if (string.IsNullOrEmpty(linkItem.LinkName) && !string.IsNullOrEmpty(linkItem.LinkUrl))
                {
                    CefDomHelper domHelper = new CefDomHelper();
                    string bodyContent = domHelper.VisitDom(wb.Chromium);
                    Regex titleReg = new Regex(@"(?is)<title>(?<itemName>.*?)</title>", RegexOptions.IgnoreCase);
                    Match titleMatch = titleReg.Match(bodyContent);
                    if (titleMatch != null && titleMatch.Success)
                    {
                        linkItem.LinkName = DataConvert.ToString(titleMatch.Groups["itemName"].Value).Replace("-淘宝网", "");
                    }

                    // Last fallback: the address itself becomes the name, so the presenter
                    // receives a non-empty name whenever the address is non-empty.
                    if (string.IsNullOrEmpty(linkItem.LinkName) && !string.IsNullOrEmpty(linkItem.LinkUrl))
                    {
                        linkItem.LinkName = linkItem.LinkUrl;
                    }
                }

                Presenter.OnDownloadCurrentItem(linkItem);
            });
        }

        /// <summary>
        /// 抓取整页商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDownloadWholePrds_Click(object sender, EventArgs e)
        {
            // The page scan runs on a thread-pool task instead of the click handler.
            System.Threading.Tasks.Task.Factory.StartNew(() => GetCefWebDicKeyAndProductInfo());
        }

        /// <summary>
        /// 抓取整店商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsDownloadWholeShopPrd_Click(object sender, EventArgs e)
        {
            // Spaces are stripped from the main frame address, and an empty result is not sent to
            // the presenter.
            string shopUrl = wb.Browser.MainFrame.Url.Replace(" ", "");
            if (!string.IsNullOrEmpty(shopUrl))
            {
                Presenter.DownloadWholeShop(shopUrl);
            }
        }

        private void linkHowToSnatch_Click(object sender, EventArgs e)
        {
            string helpUrl = "http://www.shophelper.example/Help.aspx?id=2236";
            // The current user's sequence is appended under the SEC_ID parameter, and the page
            // opens in the system default browser, not the embedded one.
            helpUrl = UrlUtil.AddParmToUrl(helpUrl, SEC_ID, CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(helpUrl);
        }

        /// <summary>
        /// 转到地址栏中的网址
        /// </summary>
        private void Navigate()
        {
            webBrowserController = new Renrafen.Tool.ComModule.CommOperate.Common.WebBrowserController();
            try
            {
                // The trimmed text is checked with WebBrowserController.IsValidUrl; an invalid
                // address shows a message and returns focus to the box without loading anything.
                string url = tscmbSite.Text.Trim();
                if (!webBrowserController.IsValidUrl(url))
                {
                    XtraMessageBox.Show("请输入正确的网页地址");
                    tscmbSite.Focus();
                    return;
                }

                // The page is loaded first and then the presenter is told about the address; an
                // exception from either is logged and shown to the user.
                wb.Chromium.LoadUrl(url);
                Presenter.OnNavigateNewUrl(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog("转到指定地址页面时出现异常", ex);
                XtraMessageBox.Show("转到指定地址页面时出现异常，" + ex.Message);
            }
        }

        private void SetFATabStripItemTitle(string url)
        {
            // Only changes the address box text; the browser does not navigate.
            tscmbSite.Text = url;
        }
        #endregion

        #region IChooseItemView 成员

        /// <summary>
        /// Nearly every handler calls through this without a null check, so it must be set before
        /// the user can interact with the control.
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 获取整个淘宝店铺的链接
        /// </summary>
        /// <param name="taoBaoType">1->taobao;2->tmall</param>
        /// <returns></returns>
        private string GetWholeShopLinksOfTaoBao(int taoBaoType)
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取整个拍拍店铺的链接
        /// </summary>
        /// <returns></returns>
        private string GetWholeShopLinksOfPaiPai()
        {
            return string.Empty;

        }

        /// <summary>
        /// 获取整个阿里巴店铺的链接
        /// </summary>
        /// <returns></returns>
        private string GetWholeShopLinksOfAlibaba()
        {
            return string.Empty;
        }

        public StepEnum stepEnum
        {
            get
            {
                // This view reports itself as the item-snatching step.
                return StepEnum.SnatchItem;
            }
        }

        public void Stop()
        {
        }
        #endregion

        private void tsDownloadSelectedPrd_Click(object sender, EventArgs e)
        {
        }

        private void cmsWeb_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The WinForms menu mirrors browser state each time it opens: back is enabled only
                // with history, and the current-URL entry only when the current address is a
                // product page.
                this.返回ToolStripMenuItem.Enabled = this.wb.CanGoBack;
                tsMenuItemDownloadCurrentPrd.Enabled = IsPrdUrl(this.wb.Url.ToString());
                // The single-item entry is hidden unless currentLinkUrl is a product address; when
                // shown, its Tag carries that address.
                if (!IsPrdUrl(currentLinkUrl))
                {
                    this.tsDownloadSelectedPrd.Enabled = false;
                    this.tsDownloadSelectedPrd.Visible = false;
                }
                else
                {
                    this.tsDownloadSelectedPrd.Visible = true;
                    this.tsDownloadSelectedPrd.Enabled = true;
                    this.tsDownloadSelectedPrd.Tag = currentLinkUrl;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void ChooseItemView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue 13 is Enter, so pressing Enter while the control has focus goes to the
            // address in the box.
            if (e.KeyValue == 13)
            {
                Navigate();
            }
        }

        /// <summary>
        /// Choosing a history entry navigates at once, through the same validation as the Go
        /// button.
        /// </summary>
        private void tscmbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            Navigate();
        }

        public void ShowTipsView()
        {
            // The wizard is modal, and its SantchType picks the path. 1 opens batch snatching and
            // 2 the shop-category flow. 3 starts a whole-shop download with no address and 4
            // starts a CSV import. Any other value falls through to the search built below.
            TipsView tips = new TipsView();
            tips.ShowDialog();

            if (tips.SantchType == 1)
            {
                this.tsDownloadBatch_Click(new object(), new EventArgs());
                return;
            }

            if (tips.SantchType == 2)
            {
                this.按店铺分类抓取ToolStripMenuItem_Click(new object(), new EventArgs());
                return;
            }

            if (tips.SantchType == 3)
            {
                // The whole-shop download is requested with an empty address.
                Presenter.DownloadWholeShop(string.Empty); 
                return;
            }

            if (tips.SantchType == 4)
            {
                // The import handler ignores its sender and event arguments, so null is passed for
                // both.
                lnkImport_LinkClicked(null, null);
                return;
            }


            // For platform 1, 2 or 7 the wizard's url is replaced: with no keywords by the site's
            // home page, otherwise by its search page with the keywords URL-encoded as GB2312. For
            // any other platform the wizard's own url is kept.
            int sysId = tips.SelectedSysId;
            string keys = tips.Keys;
            string url = tips.Url;

            if (sysId == 1)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    url = "http://www.taobao.com/";
                }
                else
                {
                    url = "http://s.taobao.com/search?q=" + System.Web.HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&commend=all&ssid=s5-e&search_type=item&sourceId=tb.index";
                }
            }
            else if (sysId == 2)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    url = "http://www.paipai.com/";
                }
                else
                {
                    url = "http://search1.paipai.com/cgi-bin/comm_search1?KeyWord=" + System.Web.HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&ac=1";
                }
            }
            else if (sysId == 7)
            {
                if (string.IsNullOrEmpty(keys))
                {
                    url = "https://www.1688.com/";
                }
                else
                {
                    url = "https://s.1688.com/selloffer/offer_search.htm?keywords=" + System.Web.HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&n=y";
                }
            }

            if (!string.IsNullOrEmpty(url))
            {
                string[] urlArrary = url.Split(new string[]{"http://","https://"},StringSplitOptions.RemoveEmptyEntries);
                if (urlArrary == null || urlArrary.Length <= 0 )
                    return;

                for (int i = 0; i < urlArrary.Length; i++)
                {
                    url = "http://" + urlArrary[i];
                    // Only the first piece is put in the address box and navigated; every piece
                    // that is a product address is also queued on its own.
                    if (i == 0)
                    {
                        this.tscmbSite.Text = url;
                        Navigate();
                    }
                    if (IsPrdUrl(url))
                    {
                        linkItem = new LinkInfo();
                        linkItem.LinkUrl = url;
                        linkItem.LinkName = url;
                        Presenter.OnDownloadCurrentItem(linkItem);
                    }
                }
            }
        }

        private void tsButtonSet_Click(object sender, EventArgs e)
        {
            // The settings dialog is modal and its result is not read.
            SettingView setting = new SettingView();
            setting.ShowDialog();
        }

        private void tsDownloadBatch_Click(object sender, EventArgs e)
        {
            // The stored value is compared with the exact text "false", so any other text, such as
            // "False" or "true", opens the old batch view.
            string tmpRead = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
            if (tmpRead == "false")
            {
                ShowBatchSnatch(false);
            }
            else
            {
                ShowBatchSnatch(true);
            }
        }


        private void ShowBatchSnatch(bool showOld)
        {
            // OK adds the returned links. Cancel with ChangeBatchType set flips UseOldBatch and
            // reopens the other view. The user can switch views repeatedly inside this one call
            // chain.
            if (showOld)
            {
                BatchSnatchView batchSnatchView = new BatchSnatchView();
                DialogResult result = batchSnatchView.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.AddToDataGrid(batchSnatchView.LinkInfoList);
                }
                else if (result == DialogResult.Cancel)
                {
                    if (batchSnatchView.ChangeBatchType == true)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
                        ShowBatchSnatch(false);
                    }
                }
            }
            else
            {
                BatchSnatchView_New batchSnatchView = new BatchSnatchView_New();
                DialogResult result = batchSnatchView.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.AddToDataGrid(batchSnatchView.LinkInfoList);
                }
                else if (result == DialogResult.Cancel)
                {
                    if (batchSnatchView.ChangeBatchType == true)
                    {
                        // Switching from the new view stores "true", so later batch requests open
                        // the old view directly until it is switched back.
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "true");
                        ShowBatchSnatch(true);
                    }
                }
            }
        }

        private void AddToDataGrid(List<LinkInfo> listLinkInfo)
        {
            // Null or empty input returns without calling the presenter.
            if (listLinkInfo == null || listLinkInfo.Count <= 0)
            {
                return;
            }

            int errCount = 0;
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
            ProductInfo prdInfo = null;
            foreach (LinkInfo info in listLinkInfo)
            {
                // Each link is checked with IsPrdUrl and then resolved again, and the link text
                // overrides the product name. Entries are keyed by URL, so a repeated URL keeps
                // the last entry and is not counted as an error.
                if (!string.IsNullOrEmpty(info.LinkUrl) && IsPrdUrl(info.LinkUrl))
                {
                    prdInfo = Presenter.GetPrdInfo(info.LinkUrl, false);
                    prdInfo.Name = info.LinkName;
                    dicKeyAndProductInfo[info.LinkUrl] = prdInfo;
                }
                else
                {
                    // Links with no address or not recognised as products are counted: 10 links
                    // with 2 unrecognised give 8 entries and a notice about 2 discarded.
                    errCount++;
                }
            }

            // The collected products go to Presenter.OnDownLoadPageItems even when every link was
            // discarded; the grid is not written here.
            Presenter.OnDownLoadPageItems(dicKeyAndProductInfo);


            if (errCount > 0)
            {
                XtraMessageBox.Show("有" + errCount + "条商品链接地址不能抓取，已被丢弃。", "提示信息");
            }
        }

        private void 按店铺分类抓取ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isTmall = false;
            int sysId = 0;
            // The platform comes from substrings of the main frame address. taobao.com or
            // tmall.com give 1, with isTmall set for tmall, and paipai.com gives 2. alibaba.com
            // stops with a notice.
            string currentMainUrl = this.wb.Browser.MainFrame.Url;
            string shopLink = string.Empty;
            string keys = string.Empty;

            if (currentMainUrl.Contains("taobao.com") || currentMainUrl.Contains("tmall.com"))
            {
                if (currentMainUrl.Contains("taobao.com"))
                {
                    shopLink = GetWholeShopLinksOfTaoBao(1);
                }
                else
                {
                    shopLink = GetWholeShopLinksOfTaoBao(2);
                    isTmall = true;
                }
                sysId = 1;
            }
            else if (currentMainUrl.Contains("paipai.com"))
            {
                shopLink = GetWholeShopLinksOfPaiPai();
                sysId = 2;
            }
            else if (currentMainUrl.Contains("alibaba.com"))
            {
                shopLink = GetWholeShopLinksOfAlibaba();
                sysId = 7;
                XtraMessageBox.Show("当前不支持抓取阿里巴巴整店商品", "重要提示", MessageBoxButtons.OK);
                return;
            }

            // With a shop link, the category dialog decides: OK downloads only the selected
            // categories, if any, Yes downloads the whole shop, and any other result does nothing.
            if (!string.IsNullOrEmpty(shopLink) && sysId > 0)
            {
                shopLink = System.Web.HttpUtility.UrlDecode(shopLink);
                ShowCategoryView view = new ShowCategoryView(shopLink, sysId, string.Empty);
                DialogResult dr = view.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    List<Int64> categoryList = view._selectedCategoryList;
                    if (categoryList != null && categoryList.Count > 0)
                    {
                        Presenter.OnDownLoadShopItems(shopLink, sysId, isTmall, categoryList, keys);
                    }
                }
                else if (dr == DialogResult.Yes)
                {
                    Presenter.OnDownLoadShopItems(shopLink, sysId, isTmall, keys);
                }
            }
            else
            {
                // Without a shop link, the shop-id dialog asks for one. It starts on the detected
                // platform, or on platform 1 when none was detected. Its ShopNick and SysID then
                // drive the same category dialog.
                GetShopIDForm getShopId;
                if (sysId != 0)
                {
                    getShopId = new GetShopIDForm(sysId, false, Presenter);
                    getShopId.ShowDialog();
                }
                else
                {
                    getShopId = new GetShopIDForm(1, false, Presenter);
                    getShopId.ShowDialog();
                }
                shopLink = getShopId.ShopNick;
                sysId = getShopId.SysID;

                if (!string.IsNullOrEmpty(shopLink) && sysId > 0)
                {
                    ShowCategoryView view = new ShowCategoryView(shopLink, sysId, string.Empty);
                    DialogResult dr = view.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        List<Int64> categoryList = view._selectedCategoryList;
                        if (categoryList != null && categoryList.Count > 0)
                        {
                            Presenter.OnDownLoadShopItems(shopLink, sysId, isTmall, categoryList, keys);
                        }
                    }
                    else if (dr == DialogResult.Yes)
                    {
                        Presenter.OnDownLoadShopItems(shopLink, sysId, isTmall, keys);
                    }
                }
            }
        }

        private void ChooseItemView_SizeChanged(object sender, EventArgs e)
        {
            // Under display scaling other than 1:1, the address box is narrowed from its designer
            // width of 500 to 350.
            System.Drawing.SizeF factor = this.AutoScaleFactor;
            if (factor != new System.Drawing.SizeF(1F, 1F))
            {
                tscmbSite.Width = 350;
            }

        }

        private void tsMenuBatch_Click(object sender, EventArgs e)
        {
            // Context-menu entries reuse the toolbar handlers so both paths behave the same.
            tsDownloadBatch_Click(sender, e);
        }

        private void tsMenuTips_Click(object sender, EventArgs e)
        {
            ShowTipsView();
        }

        private void tsMenuSnatchByTips_Click(object sender, EventArgs e)
        {
            ShowTipsView();
        }

        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Export needs at least one row; every row is exported, checked or not, as name plus
            // detail address.
            if (dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("没有可导出的商品地址!");
                return;
            }
            List<LinkInfo> listItemLink = new List<LinkInfo>();
            LinkInfo item = null;
            foreach (DataGridViewRow row in dgvSnatchItemList.Rows)
            {
                item = new LinkInfo();
                item.LinkName = DataConvert.ToString(row.Cells["Name"].Value);
                item.LinkUrl = DataConvert.ToString(row.Cells["Detailurl"].Value);
                listItemLink.Add(item);
            }

            SaveFileDialog dia = new SaveFileDialog();
            dia.Filter = "CSV文件(*.csv)|*.csv";
            
            // The default folder sits at the root of the drive holding the application directory
            // and is created if missing; the suggested file name carries a yyyyMMdd-HHmmss
            // timestamp.
            DirectoryInfo dirInfo = new System.IO.DirectoryInfo(AppConfig.CurrentDomainDirectory);
            string fileFolder = dirInfo.Root.FullName + "店铺助手抓取地址";
            if (!Directory.Exists(fileFolder))
            {
                Directory.CreateDirectory(fileFolder);
            }

            dia.InitialDirectory = fileFolder;
            dia.FileName = fileFolder + "\\" + "抓取商品地址" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".csv";
            if (dia.ShowDialog() == DialogResult.OK)
            {
                string path = dia.FileName; ;
                // An existing file is overwritten only after a confirmation that defaults to
                // Cancel. A failure in Presenter.Export is shown and logged, and the success
                // message is then skipped.
                if (File.Exists(path))
                {
                    DialogResult dResult = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?",
                        "提示信息", MessageBoxButtons.OKCancel,MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    if (dResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                try
                {
                    Presenter.Export(path, listItemLink);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("导出失败!");
                    Log.WriteLog("导出抓取地址失败", ex);
                    return;
                }
                XtraMessageBox.Show("导出成功!");
            }
        }

        private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV文件(*.csv)|*.csv";
            DirectoryInfo dirInfo = new System.IO.DirectoryInfo(AppConfig.CurrentDomainDirectory);
            string fileFolder = dirInfo.Root.FullName + "店铺助手抓取地址";

            if (!Directory.Exists(fileFolder))
            {
                Directory.CreateDirectory(fileFolder);
            }

            dialog.InitialDirectory = fileFolder;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string path = dialog.FileName;
            string message = string.Empty;
            // Presenter.Import reports problems through message. A non-empty message is shown and
            // nothing is added; otherwise the links go through AddToDataGrid.
            List<LinkInfo> list = Presenter.Import(path, out message);
            if (string.IsNullOrEmpty(message))
            {
                this.AddToDataGrid(list);
            }
            else
            {
                XtraMessageBox.Show(message);
            }

        }

        private void 返回ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Back navigation is guarded by CanGoBack and its failures are only logged.
                if (wb.CanGoBack)
                {
                    wb.GoBack();
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("后退时出现异常", ex);
            }
        }

        private void wb_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
        }

        private void Document_ContextMenuShowing(object sender, Renrafen.ToolBox.Engine.MyHtmlElementEventArgs e)
        {
            // The active element's href is recorded for cmsWeb_Opening and wb_NewWindow; an
            // element without href leaves the previous values in place.
            HtmlElement ele = ((HtmlDocument)sender).ActiveElement;
            string tempLink = ele.GetAttribute("href");
            if (!string.IsNullOrEmpty(tempLink))
            {
                _clickUrl = tempLink;
                this.currentLinkUrl = tempLink;
            }
        }

        private void Document_Click(object sender, Renrafen.ToolBox.Engine.MyHtmlElementEventArgs e)
        {
            HtmlElement ele = ((HtmlDocument)sender).ActiveElement;
            string tempLink = ele.GetAttribute("href");
            if (!string.IsNullOrEmpty(tempLink))
            {
                _clickUrl = tempLink;
                this.currentLinkUrl = tempLink;
            }
        }

        private void wb_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // New windows are cancelled unconditionally; the last recorded href, if any, opens in
            // the same browser instead.
            e.Cancel = true;
            if (!string.IsNullOrEmpty(_clickUrl))
            {
                wb.Chromium.LoadUrl(_clickUrl);
            }
            
        }

        private void ContextMenuHandler_OnBeforeContextMenu(object sender, Chromium.Event.CfxOnBeforeContextMenuEventArgs e)
        {
            // CEF's default entries are removed and replaced with the snatch commands, each keyed
            // by an id declared at the top of the class.
            e.Model.Clear();
            e.Model.AddItem(SnatchItemCID, "抓取该商品");          
            e.Model.AddItem(SnatchDldWholePrdCID, "抓取整页商品");
            e.Model.AddItem(SnatchCurrentPrdCID, "抓取当前网址商品");
            e.Model.AddSeparator();
            e.Model.AddItem(SnatchBatchCID, "批量抓取");
            e.Model.AddItem(SnatchTipsCID, "按向导抓取");
            e.Model.AddItem(SnatchBackCID, "返回");
            // Single-item snatching is disabled unless the right-clicked link is a product
            // address, and current-URL snatching unless the page itself is one.
            if (String.IsNullOrEmpty(e.Params.LinkUrl) || !this.IsPrdUrl(e.Params.LinkUrl))
            {
                e.Model.SetEnabled(SnatchItemCID, false);
            }
            if (String.IsNullOrEmpty(e.Params.PageUrl) || !this.IsPrdUrl(e.Params.PageUrl))
            {
                e.Model.SetEnabled(SnatchCurrentPrdCID, false);
            }
            // Back is disabled when the browser has no history.
            if (!wb.CanGoBack)
            { 
                e.Model.SetEnabled(SnatchBackCID, false);
            }
        }

        private void ContextMenuHandler_OnContextMenuCommand(object sender, Chromium.Event.CfxOnContextMenuCommandEventArgs e)
        {            
            if (e.CommandId == SnatchItemCID)  //抓取该商品
            {

                Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
                string linkurl = DataConvert.ToString(e.Params.LinkUrl);
                // The right-clicked link is resolved through GetPrdInfo; a null result sends
                // control to the ad-link branch below.
                ProductInfo item = Presenter.GetPrdInfo(linkurl, true);
                if (item != null)
                {
                    if (dicKeyAndProductInfo != null && dicKeyAndProductInfo.ContainsKey(item.ItemCode))
                    {
                        item.Name = dicKeyAndProductInfo[item.ItemCode].Name;
                    }
                    else
                    {
                        // The name is taken from the menu parameters' title text.
                        item.Name = e.Params.TitleText;
                    }

                    // With no title, the focused node's HTML is read back, and its inner text with
                    // newlines and spaces removed becomes the name; failing that, the product
                    // address is used.
                    if (string.IsNullOrEmpty(item.Name))
                    {
                        string bodyContent = string.Empty;
                        HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                        CefDomHelper domHelper = new CefDomHelper();
                        bodyContent = domHelper.VistFocusedNode(wb.Chromium);

                        document.LoadHtml(bodyContent);

                        if (document != null && !string.IsNullOrEmpty(document.DocumentNode.InnerText))
                        {
                            item.Name = DataConvert.ToString(document.DocumentNode.InnerText).Replace("\n", "").Replace(" ", "");
                        }

                        if (string.IsNullOrEmpty(item.Name) && string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Url))
                        {
                            item.Name = item.Url;
                        }
                        Presenter.OnDownloadCurrentItem(item);
                    }
                    else
                    {
                        Presenter.OnDownloadCurrentItem(item);
                    }
                }
                else if (linkurl.Contains("click.simba.taobao.com"))
                {
                    // Ad click links carry no product address. The product id is read from the
                    // trace-nid attribute of the first top-level anchor in the focused node and
                    // built into a detail address. That address is then resolved like a normal
                    // link.
                    string bodyContent = string.Empty;
                    HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                    CefDomHelper domHelper = new CefDomHelper();
                    bodyContent = domHelper.VistFocusedNode(wb.Chromium);

                    document.LoadHtml(bodyContent);
                    if (document != null && document.DocumentNode.SelectNodes("a") != null)
                    {
                        string id = document.DocumentNode.SelectNodes("a").First().GetAttributeValue("trace-nid", string.Empty);
                        if (!string.IsNullOrEmpty(id))
                        {
                            linkurl = string.Format(@"http://detail.taobao.com/item.htm?id={0}", id);
                        }

                        item = Presenter.GetPrdInfo(linkurl, true);
                        if (item != null)
                        {
                            if (dicKeyAndProductInfo != null && dicKeyAndProductInfo.ContainsKey(item.ItemCode))
                            {
                                item.Name = dicKeyAndProductInfo[item.ItemCode].Name;
                            }
                            if (string.IsNullOrEmpty(item.Name))
                            {
                                if (!string.IsNullOrEmpty(DataConvert.ToString(document.DocumentNode.InnerText)))
                                {
                                    item.Name = DataConvert.ToString(document.DocumentNode.InnerText).Replace("\n", "").Replace(" ", "");
                                }

                                if (string.IsNullOrEmpty(item.Name) && string.IsNullOrEmpty(item.Name) && !string.IsNullOrEmpty(item.Url))
                                {
                                    item.Name = item.Url;
                                }
                                Presenter.OnDownloadCurrentItem(item);
                            }
                            else
                            {
                                Presenter.OnDownloadCurrentItem(item);
                            }
                        }
                    }
                }
            }
            else if (e.CommandId == SnatchDldWholePrdCID) //抓取整页商品
            {
                // Runs the same page scan as the toolbar entry, but within this handler rather
                // than on a separate task.
                GetCefWebDicKeyAndProductInfo();
            }
            else if (e.CommandId == SnatchDldWholeShopPrdCID)  //抓取整店商品
            {

            }
            else if (e.CommandId == SnatchCurrentPrdCID) //抓取当前网址商品
            {
                // Current-URL snatching names the item from the navigation entry title, then from
                // the parameters' title text, and finally from the page address itself.
                linkItem = new LinkInfo();
                linkItem.LinkUrl = e.Params.PageUrl;
                if (e.Browser != null && e.Browser.Host != null && e.Browser.Host.VisibleNavigationEntry != null)
                {
                    linkItem.LinkName = e.Browser.Host.VisibleNavigationEntry.Title;
                }

                if (string.IsNullOrEmpty(linkItem.LinkName) && !string.IsNullOrEmpty(linkItem.LinkUrl))
                {
                    linkItem.LinkName = linkItem.LinkUrl;
                    if (!string.IsNullOrEmpty(e.Params.TitleText))
                    {
                        linkItem.LinkName = e.Params.TitleText;
                    }
                }

                Presenter.OnDownloadCurrentItem(linkItem);
            }
            else if (e.CommandId == SnatchBatchCID) //批量抓取
            {
                this.tsDownloadBatch_Click(sender, e); 
            }
            else if (e.CommandId == SnatchTipsCID) //按向导抓取
            {
                ShowTipsView();
            }
            else if (e.CommandId == SnatchBackCID) //返回
            {
                try 
                { 
                    if (wb.CanGoBack) 
                    { 
                        wb.GoBack(); 
                    } 
                }
                catch (Exception ex) 
                { 
                    ExceptionLog.WriteLog(ex, "后退时出现异常"); 
                }                
            }
        }

        void LifeSpanHandler_OnBeforePopup(object sender, Chromium.Event.CfxOnBeforePopupEventArgs e)
        {
            // Links meant for a new foreground tab are loaded in the embedded browser, and setting
            // the return value to true cancels the popup; other popup kinds are left to CEF.
            if (e.TargetDisposition == Chromium.CfxWindowOpenDisposition.NewForegroundTab)
            {
                this.wb.LoadUrl(e.TargetUrl);
                e.SetReturnValue(true);
            }
        }

        void LoadHandler_OnLoadEnd(object sender, Chromium.Event.CfxOnLoadEndEventArgs e)
        {
            // After each load the address box is synced to the browser's address; the null check
            // covers loads that end after btnNext_Click has released wb.
            if (wb != null)
            {
                if (wb.Url != null)
                {
                    this.tscmbSite.Text = wb.Url.OriginalString;
                }
            }
        }


        /// <summary>
        /// 获取当前页的商品集合
        /// </summary>
        private void GetCefWebDicKeyAndProductInfo()
        {           
            // Products found on the page are keyed by ItemCode, so several anchors pointing at one
            // product merge into a single entry.
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
         
            #region 使用 HtmlAgilityPack 解析
            string bodyContent = string.Empty;
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            CefDomHelper domHelper = new CefDomHelper();
            // The whole DOM is serialised through CefDomHelper and parsed with HtmlAgilityPack.
            bodyContent = domHelper.VisitDom(wb.Chromium);

            document.LoadHtml(bodyContent);

            string hrefText = string.Empty;
            string srcText = string.Empty;
            ProductInfo currentProductInfo = null;
            ProductInfo preProductInfo = null;
            int sysId = 0;
         
            try
            {
                // Every anchor in the document is examined; empty hrefs and hrefs ending in "#"
                // are skipped.
                HtmlNodeCollection aNodeList = document.DocumentNode.SelectNodes("//a");
                if (aNodeList != null && aNodeList.Count > 0)
                {      
                    foreach (HtmlNode aNode in aNodeList)
                    {
                        hrefText = aNode.GetAttributeValue("href", string.Empty);
                        if (!string.IsNullOrEmpty(hrefText) && !hrefText.EndsWith("#"))
                        {
                            //快发商品
                            if (hrefText.Contains("/good/details"))
                            {
                                // Relative "/good/details" paths are made absolute on a fixed host
                                // before recognition.
                                hrefText = "http://huo.shophelper.example" + hrefText;
                            }

                            // Presenter.GetPrdInfo decides whether the href is a product; a null
                            // result means not a product, and the anchor is ignored.
                            currentProductInfo = Presenter.GetPrdInfo(hrefText, ref sysId, true);
                            if (currentProductInfo != null)
                            {                                
                                // An anchor wrapping an img supplies the image address. For a
                                // product already in the dictionary only that address is
                                // refreshed; otherwise the new ProductInfo is stored with it.
                                HtmlNodeCollection imgNodeList = aNode.SelectNodes("img");
                                if (imgNodeList != null && imgNodeList.Count > 0)
                                {
                                    srcText = imgNodeList[0].GetAttributeValue("src", string.Empty);

                                    if (!string.IsNullOrEmpty(srcText))
                                    {
                                        if (dicKeyAndProductInfo.ContainsKey(currentProductInfo.ItemCode))
                                        {
                                            preProductInfo = dicKeyAndProductInfo[currentProductInfo.ItemCode];
                                            preProductInfo.ImageUrl = srcText;
                                        }
                                        else
                                        {
                                            currentProductInfo.ImageUrl = srcText;
                                            dicKeyAndProductInfo[currentProductInfo.ItemCode] = currentProductInfo;
                                        }
                                        #region 判断名称是否需要更新
                                        // Link text becomes the name when it passes the prefix
                                        // filter and CheckReplacePreItem prefers it; text that is
                                        // blank once newlines are removed falls back to the img
                                        // alt attribute.
                                        if (this.CheckPrdNamePrefix(aNode.InnerText) && this.CheckReplacePreItem(aNode.InnerText, dicKeyAndProductInfo[currentProductInfo.ItemCode]))
                                        {
                                            dicKeyAndProductInfo[currentProductInfo.ItemCode].Name = aNode.InnerText.Replace("\n", "").Trim();
                                        }
                                        else if (string.IsNullOrEmpty(aNode.InnerText.Replace("\n", "").Trim()))
                                        {
                                            //快捷发商品
                                            Regex r = new Regex(@"(?is)<img[^>]*?alt=""(?<name>[^>]*?)""[^>]*?>");
                                            Match m = r.Match(aNode.InnerHtml);
                                            if (m != null && m.Success)
                                            {
                                                if (!string.IsNullOrEmpty(m.Groups["name"].Value))
                                                {
                                                    dicKeyAndProductInfo[currentProductInfo.ItemCode].Name = m.Groups["name"].Value.Replace("\n", "").Trim();
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                                else if (dicKeyAndProductInfo.ContainsKey(currentProductInfo.ItemCode))
                                {
                                    // A text-only anchor for a known product may improve its name
                                    // under the same two checks.
                                    preProductInfo = dicKeyAndProductInfo[currentProductInfo.ItemCode];
                                    #region 判断名称是否需要更新
                                    if (this.CheckPrdNamePrefix(aNode.InnerText) && this.CheckReplacePreItem(aNode.InnerText, dicKeyAndProductInfo[currentProductInfo.ItemCode]))
                                    {
                                        preProductInfo.Name = aNode.InnerText.Replace("\n", "").Trim();
                                        dicKeyAndProductInfo[currentProductInfo.ItemCode] = preProductInfo;
                                    }
                                    #endregion
                                }
                                else if (this.CheckPrdNamePrefix(aNode.InnerText))
                                {
                                    // A text-only anchor for a new product is stored only if its
                                    // text passes the prefix filter, so price or review links
                                    // create no entries.
                                    currentProductInfo.Name = aNode.InnerText.Replace("\n", "").Trim();
                                    dicKeyAndProductInfo[currentProductInfo.ItemCode] = currentProductInfo;
                                }
                            }
                        }
                    }

                    //在当前页就是剪辑详情的Url,且尚未抓取到商品的主图
                    currentProductInfo = Presenter.GetPrdInfo(wb.Browser.MainFrame.Url, false);
                    // When the page itself is a product, its main image is looked up by element
                    // id. Ids are tried in order and the first one present wins. The entry for
                    // that ItemCode is then replaced with the page's ProductInfo.
                    if (currentProductInfo != null)
                    {
                        List<string> imgIds = new List<string>();
                        // Platform 1 has one candidate id and platform 2 has three; any other
                        // platform has none, so no image lookup happens.
                        switch (currentProductInfo.SysId)
                        {
                            case 1:
                                imgIds.Add("J_ImgBooth");
                                break;
                            case 2:
                                imgIds.Add("pfhlkd_smallImage");
                                imgIds.Add("picviewimger");
                                imgIds.Add("smallImage");
                                break;
                        }

                        foreach (var id in imgIds)
                        {
                            var imgNode = document.GetElementbyId(id);
                            if (imgNode != null)
                            {
                                currentProductInfo.ImageUrl = DataConvert.ToString(imgNode.GetAttributeValue("src", string.Empty));
                                dicKeyAndProductInfo[currentProductInfo.ItemCode] = currentProductInfo;
                                break;
                            }
                        }
                    }



                    // Entries still without a name take their product address.
                    foreach (var item in dicKeyAndProductInfo)
                    {
                        if (string.IsNullOrEmpty(item.Value.Name))
                        {
                            item.Value.Name = item.Value.Url;
                        }
                    }
                }
     

                if (dicKeyAndProductInfo == null)
                {
                    #region 处理当当网的特殊情况
                    dicKeyAndProductInfo = GetDicKeyAndProductInfoByBody();
                    if (dicKeyAndProductInfo == null || dicKeyAndProductInfo.Count <= 0)
                    {
                        XtraMessageBox.Show("未能获取页面元素，请确定页面已经加载完成。", "抓取商品提示", MessageBoxButtons.OK);
                        return;
                    } 
                    #endregion
                }


                sysId = 0;
                foreach (KeyValuePair<string, ProductInfo> item in dicKeyAndProductInfo)
                {
                    if (item.Value != null)
                    {
                        if (item.Value.SysId != 0)
                        {
                            sysId = item.Value.SysId;
                            break;
                        }
                    }
                }

               
                // Only a non-empty result goes to Presenter.OnDownLoadPageItems; otherwise the
                // user is told nothing was found. Any exception during the scan is logged and ends
                // it without a message.
                if (dicKeyAndProductInfo.Count > 0)
                {
                    Presenter.OnDownLoadPageItems(dicKeyAndProductInfo);
                }
                else
                {
                    XtraMessageBox.Show("当前页没有抓取到任何商品，请重新选择。", "抓取商品提示", MessageBoxButtons.OK);
                    return;
                }
            }
            catch (Exception ex)
            {
                dicKeyAndProductInfo = null;
                Log.WriteLog(ex);
            }
            #endregion
        }


        /// <summary>
        /// 获得页面包含得尅的商品链接
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, ProductInfo> GetDicKeyAndProductInfoByBody() 
        {
            int sysId=0;
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
            string strContent = string.Empty;
            // The pattern takes the text after each href=, either a double-quoted value or a run
            // of non-whitespace characters; surrounding quotes are trimmed before recognition.
            Regex hrefReg = new Regex(@"(?<=href=)(?(\"")""([^""]+?)""|\s*[^\s]*)", RegexOptions.IgnoreCase);
            MatchCollection mhrefCol = hrefReg.Matches(strContent);
            if (mhrefCol == null || mhrefCol.Count <= 0)
            {
                return null;
            }
            string hrefText = string.Empty;
            ProductInfo prdInfo = null;
            foreach (System.Text.RegularExpressions.Match m in mhrefCol)
            {
                if (!string.IsNullOrEmpty(m.Value))
                {
                    prdInfo = new ProductInfo();
                    hrefText = m.Value.TrimStart('"').TrimEnd('"');
                    if (!string.IsNullOrEmpty(hrefText))
                    {
                        prdInfo = Presenter.GetPrdInfo(hrefText, ref sysId, true);
                        // Only the first ProductInfo per ItemCode is kept, and results without an
                        // ItemCode are skipped.
                        if (prdInfo != null && !string.IsNullOrEmpty(prdInfo.ItemCode) && !dicKeyAndProductInfo.ContainsKey(prdInfo.ItemCode))
                        {
                            dicKeyAndProductInfo[prdInfo.ItemCode] = prdInfo;
                        }
                    }
                }
            }

            return dicKeyAndProductInfo;
        }
        /// <summary>
        /// 替换链接中前面已经出现的名称较短的商品项名称
        /// </summary>
        /// <param name="currentHrefText"></param>
        /// <param name="preProductInfo"></param>
        /// <returns></returns>
        private bool CheckReplacePreItem(string currentHrefText, ProductInfo preProductInfo)
        {
            // Empty text never replaces a name.
            if (string.IsNullOrEmpty(currentHrefText))
            {
                return false;
            }

            // The character class covers the common CJK ideograph range, so text without any such
            // character is never preferred.
            Regex r = new Regex("[一-龥]", RegexOptions.IgnoreCase);
            if (r.Match(currentHrefText).Success)
            {
                // A name is replaced when there is none yet or the new text is longer: "T恤" (2
                // characters) gives way to "纯棉T恤男" (5). The raw text length is compared, newlines
                // included.
                if (string.IsNullOrEmpty(preProductInfo.Name) || currentHrefText.Length > preProductInfo.Name.Length)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckPrdNamePrefix(string prdName)
        {
            int index = 0;
            // A name is rejected when it starts with any listed prefix, such as "￥128" starting
            // with "￥", or when it contains one of the review phrases. The phrase check sits
            // inside the loop, so it only runs while the prefix list has entries.
            foreach (string item in lstSpecificPrdNamePrefix)
            {
                index = prdName.IndexOf(item);
                if (index == 0)
                {
                    return false;
                }

                //商品屏蔽
                if (prdName.Contains("条评价") || prdName.Contains("评论") || prdName.Contains("条点评"))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 获得需要特殊处理的名称前缀
        /// </summary>
        /// <returns></returns>
        private List<string> GetSpecificPrdNamesPrefix() 
        {
            // Order does not matter, because CheckPrdNamePrefix tests every entry with IndexOf
            // equal to 0.
            List<string> lstSpecificPrdName = new List<string>();
            lstSpecificPrdName.Add("￥");
            lstSpecificPrdName.Add("商品详情");
            lstSpecificPrdName.Add("我知道了");
            lstSpecificPrdName.Add("查看保障须知");
            lstSpecificPrdName.Add("宝贝详情");
            lstSpecificPrdName.Add("评价详情");
            lstSpecificPrdName.Add("成交记录");
            lstSpecificPrdName.Add("付款方式");
            lstSpecificPrdName.Add("留言");
            lstSpecificPrdName.Add("点此展开");
            lstSpecificPrdName.Add("保障须知");
            lstSpecificPrdName.Add("无货举报");
            lstSpecificPrdName.Add("全部");
            lstSpecificPrdName.Add("服务质量");
            lstSpecificPrdName.Add("掌柜推荐");
            lstSpecificPrdName.Add("售后服务");
            lstSpecificPrdName.Add("{#name#}");
            lstSpecificPrdName.Add("新浪微薄");
            lstSpecificPrdName.Add("上一");
            lstSpecificPrdName.Add("下一");
            lstSpecificPrdName.Add("淘江湖");
            lstSpecificPrdName.Add("人人网");
            lstSpecificPrdName.Add("查看修改前的商品信息");//阿里巴巴的链接
            return lstSpecificPrdName;
        }

        /// <summary>
        /// 下拉菜单打开事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tssBtnDownloadPrd_DropDownOpening(object sender, EventArgs e)
        {
            // The current-URL entry is enabled only when the browser has an address and that
            // address is a product page.
            if (wb.Url != null)
            {
                tsDownloadCurrentPrd.Enabled = IsPrdUrl(this.wb.Url.ToString());
            }
            else
            {
                tsDownloadCurrentPrd.Enabled = false;
            }

        }

        private bool IsPrdUrl(string url)
        {
            // A URL counts as a product exactly when Presenter.GetPrdInfo returns an object for
            // it.
            return Presenter.GetPrdInfo(url, false) != null;
        }


        private T TransformRow<T>(DataGridViewRow row) 
        {
            // A null row yields default(T).
            T t = default(T);
            if (row != null) 
            {
                // T needs a public parameterless constructor. Each public property whose name
                // matches a grid column, ignoring case, gets that cell's value as is, so the
                // column's ValueType must fit the property type. Other properties keep their
                // defaults.
                t = (T)Activator.CreateInstance(typeof(T));
                Type type = t.GetType();
                var prop = type.GetProperties();
                if (prop != null && prop.Length > 0)
                {
                    foreach (var item in prop)
                    {
                        if (row.DataGridView.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.Name, item.Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            item.SetValue(t, row.Cells[item.Name].Value, null);
                        }
                    }
                }
            }
            return t;
        }
    }
}
