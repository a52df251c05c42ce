/*
 * Hosts an embedded Chromium browser, a navigation toolbar and a grid of products waiting to be
 * downloaded, so the user can browse shop pages and pick products to snatch. Toolbar items,
 * context-menu commands and the tips wizard pull a URL, a product name and sometimes an image from
 * the current page, link or DOM. They pass these to the IChooseItemPresenter, which decides
 * through GetPrdInfo whether a URL is a product and then queues it. The presenter refills the grid
 * through BindGridView, which may be called from a background task and is marshalled onto the UI
 * thread. btnNext_Click turns the grid rows back into Sp_waitDownloadItem objects, passes them on,
 * and then disposes the browser and its layout. Presenter must be set before any handler runs, and
 * ShowControl must run before whole-page snatching, because it fills the name-prefix filter.
 */
namespace Renrafen.Tool.SnatchPDD.View
{
    using TipsView = Renrafen.Tool.Snatch.View.TipsView;
    using BatchSnatchView = Renrafen.Tool.Snatch.View.BatchSnatchView;
    using BatchSnatchView_New = Renrafen.Tool.Snatch.View.BatchSnatchView_New;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using NetDimension.NanUI;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Commom;
    using Renrafen.Tool.ComModule.CommOperate.Common;
    using Renrafen.Tool.ComModule.CommOperate.DbEntity;
    using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.SnatchPDD.Common;
    using Renrafen.Tool.SnatchPDD.IPresenter;
    using Renrafen.Tool.SnatchPDD.IView;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Controls;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Engine;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Web;
    using System.Windows.Forms;
    using Chromium;
    using Chromium.Event;

    /// <summary>
    /// Implements IChooseItemView so the presenter can push data back (BindGridView, ShowControl,
    /// ShowTipsView, PayByLklb), and IViewBase so the host can identify the step through stepEnum.
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView, IViewBase
    {
        /// <summary>
        /// Command ids for the custom entries in the browser's right-click menu.
        /// OnBeforeContextMenu adds items with these ids and OnContextMenuCommand compares against
        /// them, so the values must stay distinct. SnatchDldWholePrdCID and
        /// SnatchDldWholeShopPrdCID are compared in the command handler but are not added to the
        /// menu by OnBeforeContextMenu.
        /// </summary>
        private static readonly int SnatchItemCID = 26501;
        private static readonly int SnatchDldWholePrdCID = 26502;
        private static readonly int SnatchDldWholeShopPrdCID = 26503;
        private static readonly int SnatchCurrentPrdCID = 26504;
        private static readonly int SnatchBatchCID = 26505;
        private static readonly int SnatchTipsCID = 26506;
        private static readonly int SnatchBackCID = 26507;
        /// <summary>
        /// Query parameter name that linkHowToSnatch_Click appends to the help URL, carrying
        /// CurrentLoginUser.Sequence as its value.
        /// </summary>
        private const string SEC_ID = "secId";
        /// <summary>
        /// Lazily built lookup from sys id to display name. StartBindGrid fills it on the first
        /// bind whose GetSysInfos call returns data, and later binds reuse it without refreshing.
        /// </summary>
        private Dictionary<int, string> _dicSysidAndSysName;
        private bool isOnlyShowJingdong = CommonClass.isOnlyShowJingdong;
        /// <summary>
        /// Stays null until ShowControl calls GetSpecificPrdNamesPrefix. CheckPrdNamePrefix
        /// enumerates it, so whole-page extraction needs ShowControl to have run first.
        /// </summary>
        private List<string> lstSpecificPrdNamePrefix;
        /// <summary>
        /// Replaced with a new instance on every Navigate call and used there only for IsValidUrl.
        /// </summary>
        private WebBrowserController webBrowserController;
        /// <summary>
        /// Holds the link most recently built for single-item snatching.
        /// tsDownloadCurrentPrd_Click, ShowTipsView and the SnatchCurrentPrdCID command each assign
        /// a fresh LinkInfo before filling it and passing it to the presenter.
        /// </summary>
        private LinkInfo linkItem;
        private string currentLinkUrl;
        /// <summary>
        /// Fixed to "PinDD". tsDownloadCurrentPrd_Click compares against it to decide whether the
        /// product name is read from the page's goodsName JSON field.
        /// </summary>
        private string _currSysName = "PinDD";
        /// <summary>
        /// Designer container that owns components such as cmsWeb; Dispose releases it.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainer2;
        private SimpleButton btnNext;
        private LinkLabel lnkDeleteItem;
        private LinkLabel linkHowToSnatch;
        private ContextMenuStrip cmsWeb;
        private ToolStripMenuItem tsMenuItemDownloadCurrentPrd;
        private ToolStripMenuItem tsMenuItemDownloadWholePrd;
        private ToolStripMenuItem tsMenuItemDownloadWholeShopPrd;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private ToolStripDropDownButton toolStripButton3;
        private ToolStripMenuItem tsTaoBao;
        private ToolStripMenuItem tsPaiPai;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox tscmbSite;
        private ToolStripButton toolStripButton4;
        private ToolStripDropDownButton tssBtnDownloadPrd;
        private ToolStripMenuItem tsDownloadCurrentPrd;
        private ToolStripMenuItem tsDownloadWholePrds;
        private ToolStripMenuItem tsDownloadWholeShopPrd;
        private ToolStripButton toolStripButton6;
        private ToolStripButton toolStripButton5;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer3;
        /// <summary>
        /// Embedded browser that every navigation and extraction method reads. It is disposed both
        /// in btnNext_Click and when the control's handle is destroyed.
        /// </summary>
        private WebBrowserControl wb;
        /// <summary>
        /// Product grid. Besides the visible columns, its rows carry hidden Id, SysId, OnlineKey
        /// and Detailurl columns defined by InitColumns, which deletion, export and TransformRow
        /// read back.
        /// </summary>
        private RenrafenDataGridViewWithCheckBox dgvSnatchItemList;
        private PanelControl panel1;
        private PictureEdit pictureEdit1;
        private ToolStripMenuItem tsDownloadSelectedPrd;
        private ToolStripMenuItem tsAlibaba;
        private ToolStripButton tsButtonSet;
        private ToolStripMenuItem tsDownloadBatch;
        private ToolStripMenuItem 按店铺分类抓取ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsMenuBatch;
        private ToolStripMenuItem tsMenuTips;
        private ToolStripMenuItem tsMenuSnatchByTips;
        private LinkLabel lnkImport;
        private LinkLabel lnkExport;
        private ToolStripMenuItem 返回ToolStripMenuItem;
        private CheckBox ckSnatchGroupPrice;
        private LinkLabel linkLabel1;
        private LinkLabel lnkAdd;
        private ToolStripMenuItem tsJingdong;

        /// <summary>
        /// Setup order matters: InitializeComponent must create wb before its CEF handlers are
        /// attached, and the grid columns must exist before any bind. The group-price checkbox is
        /// restored from user config, and the start page is loaded last, once the handlers are in
        /// place to sync the address bar.
        /// </summary>
        public ChooseItemView()
        {
            this.InitializeComponent();
            this.HandleDestroyed += new EventHandler(this.ChooseItemView_HandleDestroyed);
            this.wb.LifeSpanHandler.OnBeforePopup += new CfxOnBeforePopupEventHandler(this.LifeSpanHandler_OnBeforePopup);
            this.wb.ContextMenuHandler.OnBeforeContextMenu += new CfxOnBeforeContextMenuEventHandler(this.ContextMenuHandler_OnBeforeContextMenu);
            this.wb.ContextMenuHandler.OnContextMenuCommand += new CfxOnContextMenuCommandEventHandler(this.ContextMenuHandler_OnContextMenuCommand);
            this.wb.LoadHandler.OnLoadEnd += new CfxOnLoadEndEventHandler(this.LoadHandler_OnLoadEnd);
            // The comma-separated name list holds one entry here, so at most one favorites item is
            // added. A name whose sys info lookup returns null is skipped. Each added item keeps
            // the site's URL in Tag, which addTsmi_Click reads back.
            string sysNames = "PinDD";
            char[] separator = new char[] { ',' };
            string[] sysNameArray = sysNames.Split(separator);
            if ((sysNameArray != null) && (sysNameArray.Length > 0))
            {
                foreach (string sysName in sysNameArray)
                {
                    int sysId = CommonClass.GetSysIdBySysName(sysName);
                    Sys_sysInfo sysInfo = ToolServer.SysData.GetSysInfoById(sysId);
                    if (sysInfo != null)
                    {
                        ToolStripMenuItem item = new ToolStripMenuItem();
                        item.Name = "ts" + sysName;
                        item.Size = new Size(160, 30);
                        item.Text = sysInfo.Name;
                        item.Tag = sysInfo.Url;
                        item.Click += new EventHandler(this.addTsmi_Click);
                        this.toolStripButton3.DropDownItems.Add(item);
                    }
                }
            }
            this.InitColumns();
            // The value is stored per upper-cased tool code under the key "SnatchGroupPrice", with
            // "false" as the default when unset. btnNext_Click writes the checkbox state back
            // under the same key.
            this.ckSnatchGroupPrice.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SnatchGroupPrice", "false"));
            this.wb.Chromium.LoadUrl("http://www.sellertool.example/");
        }

        /// <summary>
        /// Releases the Chromium browser together with the control's window handle, so browser
        /// resources do not outlive the view.
        /// </summary>
        private void ChooseItemView_HandleDestroyed(object sender, EventArgs e)
        {
            this.wb.Dispose();
        }

        /// <summary>
        /// Shared click handler for the favorites items created in the constructor. It loads the
        /// Tag URL directly instead of going through Navigate, so no URL validation runs and the
        /// presenter is not told through OnNavigateNewUrl.
        /// </summary>
        private void addTsmi_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Tag != null)
            {
                this.tscmbSite.Text = item.Tag.ToString();
                this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
            }
        }

        /// <summary>
        /// Shop-wide snatch entries are shown or hidden together. The address drop-down is rebuilt
        /// from the URLs: null or empty entries are skipped, and because the count is checked
        /// before each add, at most 11 are kept (for example 15 URLs give 11 items). The host tool
        /// view is then asked to display this control, and the name-prefix filter is built.
        /// </summary>
        public void ShowControl(string[] urls, bool isShowSnatchShop)
        {
            this.tsDownloadWholeShopPrd.Visible = isShowSnatchShop;
            this.tsMenuItemDownloadWholeShopPrd.Visible = isShowSnatchShop;
            this.tscmbSite.Items.Clear();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    if (!string.IsNullOrEmpty(url) && (this.tscmbSite.Items.Count <= 10))
                    {
                        this.tscmbSite.Items.Add(url);
                    }
                }
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            this.lstSpecificPrdNamePrefix = this.GetSpecificPrdNamesPrefix();
        }

        /// <summary>
        /// Same as the two-argument overload, followed by filling the grid with the waiting items.
        /// </summary>
        public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop)
        {
            this.ShowControl(urls, isShowSnatchShop);
            this.BindGridView(waitDownLoadItemList);
        }

        /// <summary>
        /// The presenter may call this from a thread-pool task started by the snatch handlers. The
        /// grid may only be touched on the UI thread, so the call is marshalled through
        /// ToolServer.InvokeLabel when required. Invoke blocks until the bind finishes.
        /// </summary>
        public void BindGridView(IList<Sp_waitDownloadItem> list)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                Action<IList<Sp_waitDownloadItem>> method = new Action<IList<Sp_waitDownloadItem>>(this.StartBindGrid);
                ToolServer.InvokeLabel.Invoke(method, new object[] { list });
            }
            else
            {
                this.StartBindGrid(list);
            }
        }

        /// <summary>
        /// A null or empty list returns without touching the grid, so existing rows stay. Otherwise
        /// every row is disposed, the grid is cleared, and one row is added per item, so the grid
        /// mirrors the list in order.
        /// </summary>
        private void StartBindGrid(IList<Sp_waitDownloadItem> list)
        {
            if ((list != null) && (list.Count != 0))
            {
                for (int i = 0; i < this.dgvSnatchItemList.Rows.Count; i++)
                {
                    this.dgvSnatchItemList.Rows[i].Dispose();
                }
                this.dgvSnatchItemList.Rows.Clear();
                for (int j = 0; j < list.Count; j++)
                {
                    int index = this.dgvSnatchItemList.Rows.Add();
                    DataGridViewRow row = this.dgvSnatchItemList.Rows[index];
                    row.Cells["Id"].Value = list[j].Id;
                    row.Cells["SysId"].Value = list[j].Sysid;
                    // The sys-name map is built only on the first item of the first non-empty
                    // bind. Each id that GetSysInfos returns maps to that sys info's Name.
                    if ((this._dicSysidAndSysName == null) || (this._dicSysidAndSysName.Count <= 0))
                    {
                        IList<Sys_sysInfo> sysInfos = ToolServer.SysData.GetSysInfos();
                        if ((sysInfos != null) && (sysInfos.Count > 0))
                        {
                            this._dicSysidAndSysName = new Dictionary<int, string>();
                            foreach (Sys_sysInfo sysInfo in sysInfos)
                            {
                                this._dicSysidAndSysName[sysInfo.Id] = sysInfo.Name;
                            }
                        }
                    }
                    // An item whose Sysid is not in the map gets an empty platform name instead of
                    // failing.
                    if (this._dicSysidAndSysName.ContainsKey(list[j].Sysid))
                    {
                        row.Cells["SysName"].Value = this._dicSysidAndSysName[list[j].Sysid];
                    }
                    else
                    {
                        row.Cells["SysName"].Value = string.Empty;
                    }
                    row.Cells["Name"].Value = list[j].Name;
                    // The Delete link column shows the same text on every row.
                    // dgvSnatchItemList_CellMouseDown reacts to clicks on this column by its name
                    // "Delete".
                    row.Cells["Delete"].Value = "删除";
                    row.Cells["OnlineKey"].Value = list[j].Onlinekey;
                    row.Cells["Detailurl"].Value = list[j].Detailurl;
                }
                this.SortGridRowHeaderIndex(this.dgvSnatchItemList);
                // 0x1388 is 5000. Rows beyond that are still shown, but the user is warned, and
                // btnNext_Click refuses to continue until the count is 5000 or less.
                if (list.Count > 0x1388)
                {
                    XtraMessageBox.Show("单次抓取的商品数量不能大于5000，请删除超过数量的待抓取商品，并单击“下一步”，以开始下载待抓取的商品");
                }
            }
        }

        /// <summary>
        /// Writes running numbers into the row headers, counting only visible rows so the numbering
        /// has no gaps. For example, rows visible, hidden, visible are numbered 1, blank, 2.
        /// </summary>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            int rowNumber = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvGrid.Rows[i].HeaderCell.Value = rowNumber.ToString();
                    rowNumber++;
                }
            }
        }

        /// <summary>
        /// Clicks on headers report index -1 and are ignored. A Delete-column click asks for
        /// confirmation, removes the item from the presenter's waiting list by its hidden
        /// OnlineKey, then removes the row. A Name-column click opens the row's Detailurl in the
        /// browser. Row numbers are rebuilt after any cell click.
        /// </summary>
        private void dgvSnatchItemList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                if (this.dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Delete")
                {
                    DialogResult result = XtraMessageBox.Show("您确定删除此抓取的商品吗？", "抓取商品提示", MessageBoxButtons.OKCancel);
                    if (result.Equals(DialogResult.OK))
                    {
                        string onlineKey = DataConvert.ToString(this.dgvSnatchItemList.Rows[e.RowIndex].Cells["OnlineKey"].Value);
                        this.Presenter.DeleteWaitDownLoad(onlineKey);
                        this.dgvSnatchItemList.Rows.Remove(this.dgvSnatchItemList.Rows[e.RowIndex]);
                    }
                }
                if (this.dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Name")
                {
                    this.wb.Chromium.LoadUrl(DataConvert.ToString(this.dgvSnatchItemList.Rows[e.RowIndex].Cells["Detailurl"].Value));
                }
                this.SortGridRowHeaderIndex(this.dgvSnatchItemList);
            }
        }

        /// <summary>
        /// The check-box column from the custom grid comes first. The hidden columns carry data
        /// only. Column names must match the Sp_waitDownloadItem property names (compared
        /// case-insensitively in TransformRow) and the names used in StartBindGrid, the delete
        /// handlers and the export.
        /// </summary>
        private void InitColumns()
        {
            this.dgvSnatchItemList.Columns.Clear();
            this.dgvSnatchItemList.AddCheckBoxColumn();
            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn { Name = "Id", ValueType = typeof(int), HeaderText = "", Visible = false });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn { Name = "SysId", ValueType = typeof(int), HeaderText = "", Visible = false });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn { Name = "SysName", ValueType = typeof(string), HeaderText = "所属平台", Width = 100, Visible = true });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn { Name = "Name", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ValueType = typeof(string), HeaderText = "商品名称", Visible = true });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn { Name = "Delete", HeaderText = "删除", Width = 80, Visible = true });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn { Name = "OnlineKey", ValueType = typeof(string), HeaderText = "", Visible = false });
            this.dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn { Name = "Detailurl", ValueType = typeof(string), HeaderText = "", Visible = false });
        }

        /// <summary>
        /// Rebuilds Sp_waitDownloadItem objects from every row, not only the checked ones. CRLF
        /// pairs are stripped from Name and Onlinekey, for example "Mug\r\nRed" becomes "MugRed".
        /// Rows whose key ends up empty are dropped. An empty result or more than 5000 items stops
        /// with a message. Otherwise the presenter moves to the next step, and the group-price
        /// choice is saved.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("您还没有抓取商品，无法进行下一步", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                IList<Sp_waitDownloadItem> list = new List<Sp_waitDownloadItem>();
                Sp_waitDownloadItem model = null;
                for (int i = 0; i < this.dgvSnatchItemList.Rows.Count; i++)
                {
                    model = this.TransformRow<Sp_waitDownloadItem>(this.dgvSnatchItemList.Rows[i]);
                    model.Name = model.Name.Replace("\r\n", "");
                    model.Onlinekey = model.Onlinekey.Replace("\r\n", "");
                    if (!string.IsNullOrEmpty(model.Onlinekey))
                    {
                        list.Add(model);
                    }
                }
                if ((list == null) || (list.Count == 0))
                {
                    XtraMessageBox.Show("请选取您要下载的抓取过的商品", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (list.Count > 0x1388)
                {
                    XtraMessageBox.Show("单次抓取的最大商品数量为5000条，超过5000条请分次抓取。", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.Presenter.OnNextStep(list);
                    ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SnatchGroupPrice", this.ckSnatchGroupPrice.Checked.ToString());
                    try
                    {
                        // After handing off, the browser and the whole upper layout are torn down.
                        // The field is set to null before the container is detached and disposed,
                        // so later code sees no splitContainer1. Any exception here is logged and
                        // swallowed, because the next step has already been started.
                        this.wb.Dispose();
                        SplitContainer control = this.splitContainer1;
                        this.splitContainer1 = null;
                        control.Parent = null;
                        control.Dispose();
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every selected row after one confirmation. Each row's OnlineKey is sent to the
        /// presenter before the row leaves the grid, and the row numbers are rebuilt once at the
        /// end.
        /// </summary>
        private void lnkDeleteItem_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("您确定删除选中的商品吗？", "抓取商品提示", MessageBoxButtons.OKCancel);
            if (result.Equals(DialogResult.OK))
            {
                foreach (DataGridViewRow row in this.dgvSnatchItemList.SelectedRows)
                {
                    string onlineKey = DataConvert.ToString(row.Cells["OnlineKey"].Value);
                    this.Presenter.DeleteWaitDownLoad(onlineKey);
                    this.dgvSnatchItemList.Rows.Remove(row);
                    row.Dispose();
                }
                this.SortGridRowHeaderIndex(this.dgvSnatchItemList);
            }
        }

        private void tsBtnShowList_Click(object sender, EventArgs e)
        {
        }

        private void tsbtnHideList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Back button: moves back in history only when history exists; exceptions are logged with
        /// a message instead of being shown.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.wb.CanGoBack)
                {
                    this.wb.GoBack();
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.WriteLog(exception, "后退时出现异常");
            }
        }

        /// <summary>
        /// Forward button, guarded by CanGoForward and logged the same way as back.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.wb.CanGoForward)
                {
                    this.wb.GoForward();
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.WriteLog(exception, "前进时出现异常");
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.wb.Browser.StopLoad();
        }

        /// <summary>
        /// Reload errors are only logged, so a failed refresh leaves the current page as it is.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                this.wb.Browser.Reload();
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this.Navigate();
        }

        /// <summary>
        /// Enter in the address box navigates to the typed text through Navigate, which validates
        /// it first.
        /// </summary>
        private void tscmbSite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.Navigate();
            }
        }

        /// <summary>
        /// Clicking into the box while it is unfocused selects the whole address, so typing
        /// replaces it.
        /// </summary>
        private void tscmbSite_Click(object sender, EventArgs e)
        {
            if (!this.tscmbSite.Focused)
            {
                this.tscmbSite.SelectAll();
            }
        }

        /// <summary>
        /// Just before the drop-down opens, the presenter is given a chance to refresh the list of
        /// recent addresses.
        /// </summary>
        private void tscmbSite_DropDown(object sender, EventArgs e)
        {
            this.Presenter.ShowUrls();
        }

        private void tsRENRAFEN_Click(object sender, EventArgs e)
        {
            this.tscmbSite.Text = "http://www.sellerclub.example/";
            this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
        }

        /// <summary>
        /// The fixed site shortcuts set the address text and load it directly, skipping Navigate's
        /// validation and the presenter notification.
        /// </summary>
        private void tsTaoBao_Click(object sender, EventArgs e)
        {
            this.tscmbSite.Text = "http://www.taobao.com/";
            this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
        }

        private void tsPaiPai_Click(object sender, EventArgs e)
        {
            this.tscmbSite.Text = "http://www.paipai.com/";
            this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
        }

        private void tsAlibaba_Click(object sender, EventArgs e)
        {
            this.tscmbSite.Text = "http://www.alibaba.cn/";
            this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
        }

        /// <summary>
        /// Runs on a thread-pool task. When the browser exposes a visible navigation entry, its
        /// title becomes the product name. Otherwise the DOM is dumped, and for the "PinDD" sys
        /// name the goodsName field is extracted. If no name is found but the URL is set, the URL
        /// itself is used as the name. Each path ends with one OnDownloadCurrentItem call.
        /// </summary>
        private void tsDownloadCurrentPrd_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                this.linkItem = new LinkInfo();
                this.linkItem.LinkUrl = this.wb.Url.ToString();
                if (((this.wb.Browser == null) || (this.wb.Browser.Host == null)) || (this.wb.Browser.Host.VisibleNavigationEntry == null))
                {
                    if (string.IsNullOrEmpty(this.linkItem.LinkName) && !string.IsNullOrEmpty(this.linkItem.LinkUrl))
                    {
                        CefDomHelper helper = new CefDomHelper();
                        string content = helper.VisitDom(this.wb.Chromium);
                        if (this._currSysName == "PinDD")
                        {
                            this.linkItem.LinkName = this.GetPinDDLinkName(content);
                        }
                        if (string.IsNullOrEmpty(this.linkItem.LinkName) && !string.IsNullOrEmpty(this.linkItem.LinkUrl))
                        {
                            this.linkItem.LinkName = this.linkItem.LinkUrl;
                        }
                        this.Presenter.OnDownloadCurrentItem(this.linkItem);
                    }
                    else
                    {
                        this.Presenter.OnDownloadCurrentItem(this.linkItem);
                    }
                }
                else
                {
                    this.linkItem.LinkName = this.wb.Browser.Host.VisibleNavigationEntry.Title;
                    this.Presenter.OnDownloadCurrentItem(this.linkItem);
                }
            });
        }

        /// <summary>
        /// Whole-page extraction walks the full DOM and asks the presenter about every link, so it
        /// runs off the UI thread.
        /// </summary>
        private void tsDownloadWholePrds_Click(object sender, EventArgs e)
        {
            Task.Factory.StartNew(() => this.GetCefWebDicKeyAndProductInfo());
        }

        /// <summary>
        /// Spaces are removed from the main frame URL before the presenter starts a whole-shop
        /// download from it.
        /// </summary>
        private void tsDownloadWholeShopPrd_Click(object sender, EventArgs e)
        {
            this.Presenter.DownloadWholeShop(this.wb.Browser.MainFrame.Url.Replace(" ", ""));
        }

        /// <summary>
        /// Uses the configured help URL unless it is empty or matches one of two older help
        /// addresses (case-insensitive), in which case a fixed replacement page is used. The login
        /// sequence is appended as the secId parameter, and the page opens in the system's default
        /// browser, not in the embedded one.
        /// </summary>
        private void linkHowToSnatch_Click(object sender, EventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "HowtoSnatch");
            if (string.IsNullOrEmpty(url) ||
                (url.IndexOf("http://www.sellerclub.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0) ||
                (url.IndexOf("http://www.sellertool.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0))
            {
                url = "http://www.sellerclub.example/Help.aspx?id=1436";
            }
            url = UrlUtil.AddParmToUrl(url, SEC_ID, CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Single entry point for user-typed addresses. The trimmed text must pass IsValidUrl, or
        /// the user is told and focus returns to the box. A valid URL is loaded and then reported
        /// to the presenter through OnNavigateNewUrl. Any exception is both logged and shown.
        /// </summary>
        private void Navigate()
        {
            this.webBrowserController = new WebBrowserController();
            try
            {
                string url = this.tscmbSite.Text.Trim();
                if (!this.webBrowserController.IsValidUrl(url))
                {
                    XtraMessageBox.Show("请输入正确的网页地址");
                    this.tscmbSite.Focus();
                }
                else
                {
                    this.wb.Chromium.LoadUrl(url);
                    this.Presenter.OnNavigateNewUrl(url);
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog("转到指定地址页面时出现异常", exception);
                XtraMessageBox.Show("转到指定地址页面时出现异常，" + exception.Message);
            }
        }

        private void SetFATabStripItemTitle(string url)
        {
            this.tscmbSite.Text = url;
        }

        private Dictionary<string, ProductInfo> GetDicKeyAndProductInfoByBody()
        {
            int sysId = 0;
            Dictionary<string, ProductInfo> dictionary = new Dictionary<string, ProductInfo>();
            string input = string.Empty;
            MatchCollection matches = new Regex("(?<=href=)(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)", RegexOptions.IgnoreCase).Matches(input);
            if ((matches == null) || (matches.Count <= 0))
            {
                return null;
            }
            string href = string.Empty;
            ProductInfo info = null;
            foreach (Match match in matches)
            {
                if (!string.IsNullOrEmpty(match.Value))
                {
                    href = match.Value.TrimStart(new char[] { '"' }).TrimEnd(new char[] { '"' });
                    if (!string.IsNullOrEmpty(href))
                    {
                        info = this.Presenter.GetPrdInfo(href, ref sysId, true);
                        if ((info != null) && !string.IsNullOrEmpty(info.ItemCode) && !dictionary.ContainsKey(info.ItemCode))
                        {
                            dictionary[info.ItemCode] = info;
                        }
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Decides whether anchor text should replace a product's current name. It must contain at
        /// least one character in the CJK range 一-龥, and the existing name must be empty or
        /// shorter. For example, an existing name "abc" (3 characters) is replaced by "新品外套" (4),
        /// but "new coat" is rejected because it has no CJK character. Empty text returns false.
        /// </summary>
        private bool CheckReplacePreItem(string currentHrefText, ProductInfo preProductInfo)
        {
            if (string.IsNullOrEmpty(currentHrefText))
            {
                return false;
            }
            if (new Regex("[一-龥]", RegexOptions.IgnoreCase).Match(currentHrefText).Success && (string.IsNullOrEmpty(preProductInfo.Name) || (currentHrefText.Length > preProductInfo.Name.Length)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects anchor texts that look like page furniture rather than product titles: those
        /// that start with any listed prefix (culture-sensitive IndexOf at position 0) or that
        /// contain one of four review or cart phrases. The phrase checks sit inside the loop, so
        /// with an empty prefix list nothing is rejected.
        /// </summary>
        private bool CheckPrdNamePrefix(string prdName)
        {
            foreach (string prefix in this.lstSpecificPrdNamePrefix)
            {
                if (prdName.IndexOf(prefix) == 0)
                {
                    return false;
                }
                if ((prdName.Contains("条评价") || prdName.Contains("评论")) || (prdName.Contains("条点评") || prdName.Contains("购物车")))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A new list is built on each call. ShowControl stores it in lstSpecificPrdNamePrefix for
        /// CheckPrdNamePrefix to use.
        /// </summary>
        private List<string> GetSpecificPrdNamesPrefix()
        {
            List<string> list = new List<string>();
            list.Add("￥");
            list.Add("商品详情");
            list.Add("我知道了");
            list.Add("查看保障须知");
            list.Add("宝贝详情");
            list.Add("评价详情");
            list.Add("成交记录");
            list.Add("付款方式");
            list.Add("留言");
            list.Add("点此展开");
            list.Add("保障须知");
            list.Add("无货举报");
            list.Add("全部");
            list.Add("服务质量");
            list.Add("掌柜推荐");
            list.Add("售后服务");
            list.Add("{#name#}");
            list.Add("新浪微薄");
            list.Add("上一");
            list.Add("下一");
            list.Add("淘江湖");
            list.Add("人人网");
            list.Add("查看修改前的商品信息");
            return list;
        }

        /// <summary>
        /// Enables the "current product" entry only when the presenter recognises the current
        /// browser URL as a product page.
        /// </summary>
        private void tssBtnDownloadPrd_DropDownOpening(object sender, EventArgs e)
        {
            this.tsDownloadCurrentPrd.Enabled = this.IsPrdUrl(this.wb.Url.ToString());
        }

        /// <summary>
        /// A URL counts as a product page when the presenter's two-argument GetPrdInfo returns
        /// product info for it. Each call goes to the presenter, and it runs on every menu open and
        /// on every imported link.
        /// </summary>
        private bool IsPrdUrl(string url)
        {
            return (this.Presenter.GetPrdInfo(url, false) != null);
        }

        /// <summary>
        /// Copies grid cells into a new T by reflection. Each public property of T that has a
        /// same-named column (ignoring case) is set from that cell's value without type conversion,
        /// so the column value types must match the property types, or SetValue throws. A null row
        /// gives default(T), which is null for classes.
        /// </summary>
        private T TransformRow<T>(DataGridViewRow row)
        {
            T result = default(T);
            if (row != null)
            {
                result = Activator.CreateInstance<T>();
                Type type = result.GetType();
                PropertyInfo[] properties = type.GetProperties();
                if ((properties != null) && (properties.Length > 0))
                {
                    foreach (PropertyInfo info in properties)
                    {
                        if (row.DataGridView.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.Name, info.Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            info.SetValue(result, row.Cells[info.Name].Value, null);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Assigned from outside. Almost every handler uses it without a null check, so it must be
        /// set before the control is shown.
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        private string GetWholeShopLinksOfTaoBao(int taoBaoType)
        {
            try
            {
                List<Bean> list = new List<Bean>();
                Bean item = new Bean("name", "seller_nickname");
                new Bean("type", "hidden");
                list.Add(item);
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
            return string.Empty;
        }

        private string GetWholeShopLinksOfPaiPai()
        {
            try
            {
                List<Bean> list = new List<Bean>();
                Bean item = new Bean("name", "sellerUin");
                Bean typeBean = new Bean("type", "hidden");
                list.Add(item);
                list.Add(typeBean);
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
            return string.Empty;
        }

        private string GetWholeShopLinksOfAlibaba()
        {
            try
            {
                new Regex("adminMemberId: \"?(?<nick>[^\"]*)\"?,");
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
            return string.Empty;
        }

        /// <summary>
        /// Tells the host which wizard step this view represents.
        /// </summary>
        public StepEnum stepEnum
        {
            get
            {
                return StepEnum.ChoiceItem;
            }
        }

        public void Stop()
        {
        }

        /// <summary>
        /// Snatches the URL kept in the menu item's Tag and uses that URL as the product name as
        /// well. Nothing happens when the presenter does not recognise it.
        /// </summary>
        private void tsDownloadSelectedPrd_Click(object sender, EventArgs e)
        {
            string url = DataConvert.ToString(this.tsDownloadSelectedPrd.Tag);
            ProductInfo entityInfo = this.Presenter.GetPrdInfo(url, true);
            if (entityInfo != null)
            {
                entityInfo.Name = url;
                this.Presenter.OnDownloadCurrentItem(entityInfo);
            }
        }

        /// <summary>
        /// Refreshes the classic context strip's enabled state from the browser history and the
        /// current URL. Failures are logged so that the menu still opens.
        /// </summary>
        private void cmsWeb_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                this.返回ToolStripMenuItem.Enabled = this.wb.CanGoBack;
                this.tsMenuItemDownloadCurrentPrd.Enabled = this.IsPrdUrl(this.wb.Url.ToString());
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
            }
        }

        /// <summary>
        /// Key value 13 is Enter, so pressing Enter anywhere on the control navigates to the
        /// address box text.
        /// </summary>
        private void ChooseItemView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                this.Navigate();
            }
        }

        /// <summary>
        /// Choosing a remembered address from the drop-down navigates at once.
        /// </summary>
        private void tscmbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Navigate();
        }

        private void lklbPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnPayByLklb();
        }

        /// <summary>
        /// Opens the order-service page for the service code supplied by the presenter.
        /// </summary>
        public void PayByLklb(string serviceCode)
        {
            ToolServer.RenrafenData.OpenOrderServicePage(serviceCode);
        }

        private void btnPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string productCode = CommonData.ToolCode + "_PAY";
            ToolServer.RenrafenData.OpenOrderServiceWindow(productCode, "抓取商品服务");
        }

        private void lklbService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        /// <summary>
        /// Shows the wizard modally and acts on its choice. SantchType 1–4 hand off to batch,
        /// shop-category, whole-shop or import snatching. Otherwise a URL is built from the
        /// selected sys id and keywords: known ids get a hard-coded search page, with the keywords
        /// URL-encoded in either GB2312 or UTF-8, or a home page when no keywords are given. Other
        /// ids use the sys info's URL or a configured search template.
        /// </summary>
        public void ShowTipsView()
        {
            TipsView view = new TipsView();
            view.ShowDialog();
            if (view.SantchType == 1)
            {
                this.tsDownloadBatch_Click(new object(), new EventArgs());
            }
            else if (view.SantchType == 2)
            {
                this.按店铺分类抓取ToolStripMenuItem_Click(new object(), new EventArgs());
            }
            else if (view.SantchType == 3)
            {
                this.tsDownloadWholeShopPrd_Click(new object(), new EventArgs());
            }
            else if (view.SantchType == 4)
            {
                this.lnkImport_LinkClicked(null, null);
            }
            else
            {
                int selectedSysId = view.SelectedSysId;
                string keys = view.Keys;
                string url = view.Url;
                switch (selectedSysId)
                {
                    case 1:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://s.taobao.com/search?q=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&commend=all&ssid=s5-e&search_type=item&sourceId=tb.index";
                        }
                        else
                        {
                            url = "http://www.taobao.com/";
                        }
                        break;

                    case 2:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://search1.paipai.com/cgi-bin/comm_search1?KeyWord=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&ac=1";
                        }
                        else
                        {
                            url = "http://www.paipai.com/";
                        }
                        break;

                    case 7:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://search.china.alibaba.com/selloffer/offer_search.htm?keywords=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("GB2312")) + "&n=y";
                        }
                        else
                        {
                            url = "http://www.alibaba.cn/";
                        }
                        break;

                    case 9:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://search.jd.com/Search?keyword=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8")) + "&enc=utf-8";
                        }
                        else
                        {
                            url = "http://www.jd.com/";
                        }
                        break;

                    // This id always gets a fixed category page; any keywords are ignored.
                    case 0x13:
                        url = "http://category.vip.com/";
                        break;

                    case 20:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://list.mogujie.com/s?q=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8"));
                        }
                        else
                        {
                            url = "http://www.mogujie.com/";
                        }
                        break;

                    case 0x15:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://search.zhe800.com/search?keyword=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8"));
                        }
                        else
                        {
                            url = "http://www.zhe800.com";
                        }
                        break;

                    case 0x18:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://www.juanpi.com/search?keywords=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8"));
                        }
                        else
                        {
                            url = "http://www.juanpi.com/search";
                        }
                        break;

                    case 0x1a:
                        if (!string.IsNullOrEmpty(keys))
                        {
                            url = "http://mobile.yangkeduo.com/search_result.html?search_key=" + HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8"));
                        }
                        else
                        {
                            url = "http://mobile.yangkeduo.com";
                        }
                        break;

                    // Unknown ids without keywords fall back to the sys info URL, leaving the
                    // wizard's URL unchanged when the lookup is null. With keywords, the
                    // "SearchUrl" sys config is read as "template|encoding", for example
                    // "…?q={0}|GB2312". The keywords are encoded with that encoding and placed at
                    // {0}. Without a "|" part, UTF-8 is used. An empty config also leaves the
                    // wizard's URL unchanged.
                    default:
                        if (string.IsNullOrEmpty(keys))
                        {
                            Sys_sysInfo sysInfo = ToolServer.SysData.GetSysInfoById(selectedSysId);
                            if (sysInfo != null)
                            {
                                url = sysInfo.Url;
                            }
                        }
                        else
                        {
                            Sys_sysInfo searchSysInfo = ToolServer.SysData.GetSysInfoById(selectedSysId);
                            if (searchSysInfo != null)
                            {
                                string code = searchSysInfo.Code;
                                string sysConfig = ToolServer.ConfigData.GetSysConfig("AppConfig", code, "SearchUrl", "");
                                if (!string.IsNullOrEmpty(sysConfig))
                                {
                                    char[] separator = new char[] { '|' };
                                    string[] configParts = sysConfig.Split(separator);
                                    if (configParts.Length > 1)
                                    {
                                        url = string.Format(configParts[0], HttpUtility.UrlEncode(keys, Encoding.GetEncoding(configParts[1])));
                                    }
                                    else
                                    {
                                        url = string.Format(configParts[0], HttpUtility.UrlEncode(keys, Encoding.GetEncoding("UTF-8")));
                                    }
                                }
                            }
                        }
                        break;
                }
                if (!string.IsNullOrEmpty(url))
                {
                    string[] prefixes = new string[] { "http://", "https://" };
                    string[] urlParts = url.Split(prefixes, StringSplitOptions.RemoveEmptyEntries);
                    if ((urlParts != null) && (urlParts.Length > 0))
                    {
                        for (int i = 0; i < urlParts.Length; i++)
                        {
                            url = "http://" + urlParts[i];
                            if (i == 0)
                            {
                                this.tscmbSite.Text = url;
                                this.Navigate();
                            }
                            if (this.IsPrdUrl(url))
                            {
                                this.linkItem = new LinkInfo();
                                this.linkItem.LinkUrl = url;
                                this.linkItem.LinkName = url;
                                this.Presenter.OnDownloadCurrentItem(this.linkItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the settings dialog modally; nothing is read back from it here.
        /// </summary>
        private void tsButtonSet_Click(object sender, EventArgs e)
        {
            new SettingView().ShowDialog();
        }

        /// <summary>
        /// Only the exact stored string "false", which is also the default, selects the new batch
        /// dialog. Any other value, including "False", opens the old one.
        /// </summary>
        private void tsDownloadBatch_Click(object sender, EventArgs e)
        {
            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
            if (userConfig == "false")
            {
                this.ShowBatchSnatch(false);
            }
            else
            {
                this.ShowBatchSnatch(true);
            }
        }

        /// <summary>
        /// OK adds the dialog's links to the grid. Cancel with ChangeBatchType set saves the other
        /// dialog type as the user's preference and opens it, so the choice is remembered for next
        /// time. This recursion repeats for as long as the user keeps switching.
        /// </summary>
        private void ShowBatchSnatch(bool showOld)
        {
            if (showOld)
            {
                BatchSnatchView view = new BatchSnatchView();
                DialogResult result = view.ShowDialog();
                if (result == DialogResult.OK)
                {
                    this.AddToDataGrid(view.LinkInfoList);
                }
                else if (result == DialogResult.Cancel)
                {
                    if (view.ChangeBatchType)
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
                        this.ShowBatchSnatch(false);
                    }
                }
            }
            else
            {
                BatchSnatchView_New newView = new BatchSnatchView_New();
                DialogResult newResult = newView.ShowDialog();
                if (newResult == DialogResult.OK)
                {
                    this.AddToDataGrid(newView.LinkInfoList);
                }
                else if ((newResult == DialogResult.Cancel) && newView.ChangeBatchType)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "true");
                    this.ShowBatchSnatch(true);
                }
            }
        }

        /// <summary>
        /// Keeps only links whose URL is non-empty and recognised as a product. Each kept link's
        /// name replaces the presenter's name, and the dictionary is keyed by URL, so repeated URLs
        /// collapse into the last one. For example, three links, one blank and two identical, give
        /// one entry and one discard. The presenter receives the dictionary even when it is empty,
        /// and then the discard count is reported.
        /// </summary>
        private void AddToDataGrid(List<LinkInfo> listLinkInfo)
        {
            if ((listLinkInfo != null) && (listLinkInfo.Count > 0))
            {
                int discardCount = 0;
                Dictionary<string, ProductInfo> dictionary = new Dictionary<string, ProductInfo>();
                ProductInfo prdInfo = null;
                foreach (LinkInfo linkInfo in listLinkInfo)
                {
                    if (!string.IsNullOrEmpty(linkInfo.LinkUrl) && this.IsPrdUrl(linkInfo.LinkUrl))
                    {
                        prdInfo = this.Presenter.GetPrdInfo(linkInfo.LinkUrl, false);
                        prdInfo.Name = linkInfo.LinkName;
                        dictionary[linkInfo.LinkUrl] = prdInfo;
                    }
                    else
                    {
                        discardCount++;
                    }
                }
                this.Presenter.OnDownLoadPageItems(dictionary);
                if (discardCount > 0)
                {
                    XtraMessageBox.Show("有" + discardCount + "条商品链接地址不能抓取，已被丢弃。", "提示信息");
                }
            }
        }

        /// <summary>
        /// Picks the sys id from the main frame URL by substring: 1 for either of two hosts (with a
        /// different type argument for each), 2 for a third, and 7 for a fourth, which is refused
        /// with a message and returns. Only a non-empty link string together with a positive sys id
        /// goes straight to the category dialog.
        /// </summary>
        private void 按店铺分类抓取ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int sysid = 0;
            string nick = this.wb.Browser.MainFrame.Url;
            string wholeShopLinks = string.Empty;
            if (nick.Contains("taobao.com") || nick.Contains("tmall.com"))
            {
                if (nick.Contains("taobao.com"))
                {
                    wholeShopLinks = this.GetWholeShopLinksOfTaoBao(1);
                }
                else
                {
                    wholeShopLinks = this.GetWholeShopLinksOfTaoBao(2);
                }
                sysid = 1;
            }
            else if (nick.Contains("paipai.com"))
            {
                wholeShopLinks = this.GetWholeShopLinksOfPaiPai();
                sysid = 2;
            }
            else if (nick.Contains("alibaba.com"))
            {
                wholeShopLinks = this.GetWholeShopLinksOfAlibaba();
                sysid = 7;
                XtraMessageBox.Show("当前不支持抓取阿里巴巴整店商品", "重要提示", MessageBoxButtons.OK);
                return;
            }
            // In the category dialog, OK with at least one category selected downloads those
            // categories. The Yes result downloads the whole shop. Any other result does nothing.
            if (!string.IsNullOrEmpty(wholeShopLinks) && (sysid > 0))
            {
                wholeShopLinks = HttpUtility.UrlDecode(wholeShopLinks);
                ShowCategoryView view = new ShowCategoryView(wholeShopLinks, sysid, null);
                DialogResult result = view.ShowDialog();
                if (result == DialogResult.OK)
                {
                    List<long> selectedCategoryList = view._selectedCategoryList;
                    if ((selectedCategoryList != null) && (selectedCategoryList.Count > 0))
                    {
                        this.Presenter.OnDownLoadShopItems(wholeShopLinks, sysid, selectedCategoryList);
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    this.Presenter.OnDownLoadShopItems(wholeShopLinks, sysid);
                }
            }
            else
            {
                // When no link string was produced, the shop is asked for through GetShopIDForm,
                // preset to the detected sys id or to 1 when none matched. The form's returned
                // nick and sys id then drive the same category-dialog flow.
                GetShopIDForm form;
                if (sysid != 0)
                {
                    form = new GetShopIDForm(sysid, false);
                    form.ShowDialog();
                }
                else
                {
                    form = new GetShopIDForm(1, false);
                    form.ShowDialog();
                }
                nick = form.ShopNick;
                sysid = form.SysID;
                if (!string.IsNullOrEmpty(nick) && (sysid > 0))
                {
                    ShowCategoryView nickView = new ShowCategoryView(nick, sysid, null);
                    DialogResult nickResult = nickView.ShowDialog();
                    if (nickResult == DialogResult.OK)
                    {
                        List<long> nickCategoryList = nickView._selectedCategoryList;
                        if ((nickCategoryList != null) && (nickCategoryList.Count > 0))
                        {
                            this.Presenter.OnDownLoadShopItems(nick, sysid, nickCategoryList);
                        }
                    }
                    else if (nickResult == DialogResult.Yes)
                    {
                        this.Presenter.OnDownLoadShopItems(nick, sysid);
                    }
                }
            }
        }

        /// <summary>
        /// Under non-100% DPI scaling, the address box is fixed at 350 pixels wide. The group-price
        /// checkbox is always kept 10 pixels left of the Next button: with Next at X=454 and a
        /// checkbox width of 98, the checkbox sits at X=346.
        /// </summary>
        private void ChooseItemView_SizeChanged(object sender, EventArgs e)
        {
            SizeF autoScaleFactor = base.AutoScaleFactor;
            if (autoScaleFactor != new SizeF(1f, 1f))
            {
                this.tscmbSite.Width = 350;
            }
            this.ckSnatchGroupPrice.Location = new Point((this.btnNext.Location.X - this.ckSnatchGroupPrice.Width) - 10, this.ckSnatchGroupPrice.Location.Y);
        }

        /// <summary>
        /// The context-strip batch entry and the "add address" link both reuse the toolbar batch
        /// handler, so they follow the same old/new dialog preference.
        /// </summary>
        private void tsMenuBatch_Click(object sender, EventArgs e)
        {
            this.tsDownloadBatch_Click(sender, e);
        }

        /// <summary>
        /// The context-strip tips entry and the toolbar tips entry both open the same wizard.
        /// </summary>
        private void tsMenuTips_Click(object sender, EventArgs e)
        {
            this.ShowTipsView();
        }

        private void tsMenuSnatchByTips_Click(object sender, EventArgs e)
        {
            this.ShowTipsView();
        }

        /// <summary>
        /// Exports every row's Name and hidden Detailurl as LinkInfo. The dialog starts in a fixed
        /// folder at the root of the drive holding the application directory, created if missing.
        /// It suggests a file name with a yyyyMMdd-HHmmss stamp, so exports differ down to the
        /// second. An existing file needs one more confirmation, with Cancel as the default button.
        /// Export failures are shown and logged, and success is reported only when no exception
        /// occurred.
        /// </summary>
        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("没有可导出的商品地址!");
            }
            else
            {
                List<LinkInfo> list = new List<LinkInfo>();
                LinkInfo item = null;
                foreach (DataGridViewRow row in this.dgvSnatchItemList.Rows)
                {
                    item = new LinkInfo
                    {
                        LinkName = DataConvert.ToString(row.Cells["Name"].Value),
                        LinkUrl = DataConvert.ToString(row.Cells["Detailurl"].Value)
                    };
                    list.Add(item);
                }
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "CSV文件(*.csv)|*.csv";
                DirectoryInfo directory = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
                string path = directory.Root.FullName + "示例工具抓取地址";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                dialog.InitialDirectory = path;
                dialog.FileName = path + @"\抓取商品地址" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".csv";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    if (File.Exists(fileName) && (XtraMessageBox.Show("此文件存在,您确定要覆盖吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel))
                    {
                        return;
                    }
                    try
                    {
                        this.Presenter.Export(fileName, list);
                    }
                    catch (Exception exception)
                    {
                        XtraMessageBox.Show("导出失败!");
                        Log.WriteLog("导出抓取地址失败", exception);
                        return;
                    }
                    XtraMessageBox.Show("导出成功!");
                }
            }
        }

        /// <summary>
        /// The presenter parses the chosen CSV and reports problems through msg. Only an empty msg
        /// lets the links through AddToDataGrid, which still drops entries that are not recognised
        /// as products.
        /// </summary>
        private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV文件(*.csv)|*.csv";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                string msg = string.Empty;
                List<LinkInfo> listLinkInfo = this.Presenter.Import(fileName, ref msg);
                if (string.IsNullOrEmpty(msg))
                {
                    this.AddToDataGrid(listLinkInfo);
                }
                else
                {
                    XtraMessageBox.Show(msg);
                }
            }
        }

        /// <summary>
        /// Back entry of the classic context strip; it behaves like the toolbar back button.
        /// </summary>
        private void 返回ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.wb.CanGoBack)
                {
                    this.wb.GoBack();
                }
            }
            catch (Exception exception)
            {
                ExceptionLog.WriteLog(exception, "后退时出现异常");
            }
        }

        /// <summary>
        /// Opens a fixed help page in the system's default browser.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            string url = "http://www.sellertool.example/Help.aspx?id=3870";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void lnkAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.tsDownloadBatch_Click(sender, e);
        }

        /// <summary>
        /// Like the other fixed shortcuts, it loads the page directly without validation or a
        /// presenter notification.
        /// </summary>
        private void tsJingdong_Click(object sender, EventArgs e)
        {
            this.tscmbSite.Text = "http://www.jd.com/";
            this.wb.Chromium.LoadUrl(this.tscmbSite.Text);
        }

        /// <summary>
        /// Takes the first "goodsName":"…", value from the page source, with (?is) so that the
        /// match may cross line breaks. The lazy group stops at the first `",` that follows. For
        /// example, {"goodsName":"Mug","price":1} gives Mug. No JSON unescaping is done, and with
        /// no match or an empty value the result is an empty string.
        /// </summary>
        private string GetPinDDLinkName(string content)
        {
            string linkName = string.Empty;
            if (!string.IsNullOrEmpty(content))
            {
                Regex regex = new Regex("(?is)\"goodsName\":\"(?<linkName>.*?)\",");
                Match match = regex.Match(content);
                if (((match != null) && match.Success) && !string.IsNullOrEmpty(match.Groups["linkName"].Value))
                {
                    linkName = match.Groups["linkName"].Value;
                }
            }
            return linkName;
        }

        /// <summary>
        /// Replaces Chromium's default menu completely with the snatch commands. "This item" is
        /// enabled only when the right-clicked link is a product URL, "current URL" only when the
        /// page itself is one, and "back" only when history exists.
        /// </summary>
        private void ContextMenuHandler_OnBeforeContextMenu(object sender, CfxOnBeforeContextMenuEventArgs e)
        {
            e.Model.Clear();
            e.Model.AddItem(SnatchItemCID, "抓取该商品");
            e.Model.AddItem(SnatchCurrentPrdCID, "抓取当前网址商品");
            e.Model.AddSeparator();
            e.Model.AddItem(SnatchBatchCID, "批量抓取");
            e.Model.AddItem(SnatchTipsCID, "按向导抓取");
            e.Model.AddItem(SnatchBackCID, "返回");
            if (string.IsNullOrEmpty(e.Params.LinkUrl) || !this.IsPrdUrl(e.Params.LinkUrl))
            {
                e.Model.SetEnabled(SnatchItemCID, false);
            }
            if (string.IsNullOrEmpty(e.Params.PageUrl) || !this.IsPrdUrl(e.Params.PageUrl))
            {
                e.Model.SetEnabled(SnatchCurrentPrdCID, false);
            }
            if (!this.wb.CanGoBack)
            {
                e.Model.SetEnabled(SnatchBackCID, false);
            }
        }

        /// <summary>
        /// Dispatches on the command id chosen from the custom menu built in
        /// ContextMenuHandler_OnBeforeContextMenu.
        /// </summary>
        private void ContextMenuHandler_OnContextMenuCommand(object sender, CfxOnContextMenuCommandEventArgs e)
        {
            if (e.CommandId == SnatchItemCID)
            {
                // The link URL and title text are copied into locals before the task starts, so
                // the task works on the values read while the handler ran.
                string paramUrl = e.Params.LinkUrl;
                string paramTitle = e.Params.TitleText;
                Task.Factory.StartNew(() =>
                {
                    Dictionary<string, ProductInfo> dictionary = new Dictionary<string, ProductInfo>();
                    string prdUrl = paramUrl;
                    ProductInfo prdInfo = this.Presenter.GetPrdInfo(prdUrl, true);
                    if (prdInfo != null)
                    {
                        if ((dictionary != null) && dictionary.ContainsKey(prdInfo.ItemCode))
                        {
                            prdInfo.Name = dictionary[prdInfo.ItemCode].Name;
                        }
                        else
                        {
                            // The link's title text is used as the name first. If it is empty, the
                            // focused DOM node's inner text is used with newlines and spaces
                            // removed, so "Red Mug" becomes "RedMug". As a last resort, the
                            // product URL is used.
                            prdInfo.Name = paramTitle;
                        }
                        if (string.IsNullOrEmpty(prdInfo.Name))
                        {
                            string focusedNodeHtml = string.Empty;
                            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                            CefDomHelper focusHelper = new CefDomHelper();
                            focusedNodeHtml = focusHelper.VistFocusedNode(this.wb.Chromium);
                            document.LoadHtml(focusedNodeHtml);
                            if ((document != null) && !string.IsNullOrEmpty(document.DocumentNode.InnerText))
                            {
                                prdInfo.Name = DataConvert.ToString(document.DocumentNode.InnerText).Replace("\n", "").Replace(" ", "");
                            }
                            if (string.IsNullOrEmpty(prdInfo.Name) && string.IsNullOrEmpty(prdInfo.Name))
                            {
                                if (!string.IsNullOrEmpty(prdInfo.Url))
                                {
                                    prdInfo.Name = prdInfo.Url;
                                }
                            }
                            this.Presenter.OnDownloadCurrentItem(prdInfo);
                        }
                        else
                        {
                            this.Presenter.OnDownloadCurrentItem(prdInfo);
                        }
                    }
                    else if (prdUrl.Contains("click.simba.taobao.com"))
                    {
                        string focusedHtml = string.Empty;
                        HtmlAgilityPack.HtmlDocument focusedDocument = new HtmlAgilityPack.HtmlDocument();
                        CefDomHelper simbaHelper = new CefDomHelper();
                        focusedHtml = simbaHelper.VistFocusedNode(this.wb.Chromium);
                        focusedDocument.LoadHtml(focusedHtml);
                        if ((focusedDocument != null) && (focusedDocument.DocumentNode.SelectNodes("a") != null))
                        {
                            string traceNid = focusedDocument.DocumentNode.SelectNodes("a").First<HtmlAgilityPack.HtmlNode>().GetAttributeValue("trace-nid", string.Empty);
                            if (!string.IsNullOrEmpty(traceNid))
                            {
                                prdUrl = string.Format("http://detail.taobao.com/item.htm?id={0}", traceNid);
                            }
                            prdInfo = this.Presenter.GetPrdInfo(prdUrl, true);
                            if (prdInfo != null)
                            {
                                if ((dictionary != null) && dictionary.ContainsKey(prdInfo.ItemCode))
                                {
                                    prdInfo.Name = dictionary[prdInfo.ItemCode].Name;
                                }
                                if (string.IsNullOrEmpty(prdInfo.Name))
                                {
                                    if (!string.IsNullOrEmpty(DataConvert.ToString(focusedDocument.DocumentNode.InnerText)))
                                    {
                                        prdInfo.Name = DataConvert.ToString(focusedDocument.DocumentNode.InnerText).Replace("\n", "").Replace(" ", "");
                                    }
                                    if (string.IsNullOrEmpty(prdInfo.Name) && string.IsNullOrEmpty(prdInfo.Name))
                                    {
                                        if (!string.IsNullOrEmpty(prdInfo.Url))
                                        {
                                            prdInfo.Name = prdInfo.Url;
                                        }
                                    }
                                    this.Presenter.OnDownloadCurrentItem(prdInfo);
                                }
                                else
                                {
                                    this.Presenter.OnDownloadCurrentItem(prdInfo);
                                }
                            }
                        }
                    }
                });
            }
            else if (e.CommandId == SnatchDldWholePrdCID)
            {
            }
            else if (e.CommandId == SnatchDldWholeShopPrdCID)
            {
            }
            else if (e.CommandId == SnatchCurrentPrdCID)
            {
                // Names the current page from the visible navigation entry title. When that title
                // equals a fixed site title, the goodsName field from the DOM is used instead. An
                // empty name falls back to the page URL, which in turn is overridden by the
                // event's title text when that is present. The download itself runs on a task.
                this.linkItem = new LinkInfo();
                this.linkItem.LinkUrl = e.Params.PageUrl;
                if (((e.Browser != null) && (e.Browser.Host != null)) && (e.Browser.Host.VisibleNavigationEntry != null))
                {
                    this.linkItem.LinkName = e.Browser.Host.VisibleNavigationEntry.Title;
                    if (this.linkItem.LinkName == "拼多多")
                    {
                        CefDomHelper helper = new CefDomHelper();
                        string content = helper.VisitDom(this.wb.Chromium);
                        this.linkItem.LinkName = this.GetPinDDLinkName(content);
                    }
                }
                if (string.IsNullOrEmpty(this.linkItem.LinkName) && !string.IsNullOrEmpty(this.linkItem.LinkUrl))
                {
                    this.linkItem.LinkName = this.linkItem.LinkUrl;
                    if (!string.IsNullOrEmpty(e.Params.TitleText))
                    {
                        this.linkItem.LinkName = e.Params.TitleText;
                    }
                }
                Task.Factory.StartNew(() => this.Presenter.OnDownloadCurrentItem(this.linkItem));
            }
            else if (e.CommandId == SnatchBatchCID)
            {
                // The batch and tips dialogs touch WinForms controls, so they must run on the UI
                // thread. InvokeRequired decides whether to marshal them through
                // ToolServer.InvokeLabel or to call them directly.
                Action method = delegate
                {
                    this.tsDownloadBatch_Click(sender, e);
                };
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    ToolServer.InvokeLabel.Invoke(method);
                }
                else
                {
                    method();
                }
            }
            else if (e.CommandId == SnatchTipsCID)
            {
                Action tipsAction = delegate
                {
                    this.ShowTipsView();
                };
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    ToolServer.InvokeLabel.Invoke(tipsAction);
                }
                else
                {
                    tipsAction();
                }
            }
            else if (e.CommandId == SnatchBackCID)
            {
                try
                {
                    if (this.wb.CanGoBack)
                    {
                        this.wb.GoBack();
                    }
                }
                catch (Exception exception)
                {
                    ExceptionLog.WriteLog(exception, "后退时出现异常");
                }
            }
        }

        /// <summary>
        /// Links that ask for a new foreground tab are loaded in this browser instead, and
        /// returning true cancels the popup. Other dispositions keep CEF's default handling.
        /// </summary>
        private void LifeSpanHandler_OnBeforePopup(object sender, CfxOnBeforePopupEventArgs e)
        {
            if (e.TargetDisposition == CfxWindowOpenDisposition.NewForegroundTab)
            {
                this.wb.LoadUrl(e.TargetUrl);
                e.SetReturnValue(true);
            }
        }

        /// <summary>
        /// Keeps the address box in step with the URL the browser actually ended on, for example
        /// after a redirect or a link click.
        /// </summary>
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            if ((this.wb != null) && (this.wb.Url != null))
            {
                this.tscmbSite.Text = this.wb.Url.OriginalString;
            }
        }

        /// <summary>
        /// Whole-page extraction, run on a task. The rendered DOM is parsed with HtmlAgilityPack,
        /// and every anchor whose href is non-empty and does not end in "#" is offered to the
        /// presenter. Recognised products are merged into a dictionary keyed by ItemCode, so
        /// several anchors to one product become one entry. The name and image are improved as
        /// better anchors appear.
        /// </summary>
        private void GetCefWebDicKeyAndProductInfo()
        {
            Dictionary<string, ProductInfo> dicKeyAndPrdInfo = new Dictionary<string, ProductInfo>();
            string html = string.Empty;
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            CefDomHelper helper = new CefDomHelper();
            html = helper.VisitDom(this.wb.Chromium);
            document.LoadHtml(html);
            string href = string.Empty;
            string imageUrl = string.Empty;
            ProductInfo prdInfo = null;
            ProductInfo existingInfo = null;
            int sysId = 0;
            try
            {
                HtmlAgilityPack.HtmlNodeCollection nodes = document.DocumentNode.SelectNodes("//a");
                if (nodes != null)
                {
                    foreach (HtmlAgilityPack.HtmlNode node in nodes)
                    {
                        href = node.GetAttributeValue("href", string.Empty);
                        if (!string.IsNullOrEmpty(href) && !href.EndsWith("#"))
                        {
                            // Relative "/good/details" paths have a fixed host prefixed so that
                            // the presenter can recognise them as absolute product URLs.
                            if (href.Contains("/good/details"))
                            {
                                href = "http://huo.sellertool.example" + href;
                            }
                            prdInfo = this.Presenter.GetPrdInfo(href, ref sysId, true);
                            if (prdInfo != null)
                            {
                                HtmlAgilityPack.HtmlNodeCollection imgNodes = node.SelectNodes("img");
                                // An anchor wrapping an image records that image, and a later
                                // image anchor overwrites the image of an existing entry. Its text
                                // replaces the name only when it passes both filters. Blank anchor
                                // text falls back to the img alt attribute. For example, <a><img
                                // alt="Mug"></a> names the entry Mug.
                                if ((imgNodes != null) && (imgNodes.Count > 0))
                                {
                                    imageUrl = imgNodes[0].GetAttributeValue("src", string.Empty);
                                    if (!string.IsNullOrEmpty(imageUrl))
                                    {
                                        if (dicKeyAndPrdInfo.ContainsKey(prdInfo.ItemCode))
                                        {
                                            existingInfo = dicKeyAndPrdInfo[prdInfo.ItemCode];
                                            existingInfo.ImageUrl = imageUrl;
                                        }
                                        else
                                        {
                                            prdInfo.ImageUrl = imageUrl;
                                            dicKeyAndPrdInfo[prdInfo.ItemCode] = prdInfo;
                                        }
                                        if (this.CheckPrdNamePrefix(node.InnerText) && this.CheckReplacePreItem(node.InnerText, dicKeyAndPrdInfo[prdInfo.ItemCode]))
                                        {
                                            dicKeyAndPrdInfo[prdInfo.ItemCode].Name = node.InnerText.Replace("\n", "").Trim();
                                        }
                                        else if (string.IsNullOrEmpty(node.InnerText.Replace("\n", "").Trim()))
                                        {
                                            Match match = new Regex("(?is)<img[^>]*?alt=\"(?<name>[^>]*?)\"[^>]*?>").Match(node.InnerHtml);
                                            if ((match != null) && match.Success && !string.IsNullOrEmpty(match.Groups["name"].Value))
                                            {
                                                dicKeyAndPrdInfo[prdInfo.ItemCode].Name = match.Groups["name"].Value.Replace("\n", "").Trim();
                                            }
                                        }
                                    }
                                }
                                else if (dicKeyAndPrdInfo.ContainsKey(prdInfo.ItemCode))
                                {
                                    existingInfo = dicKeyAndPrdInfo[prdInfo.ItemCode];
                                    if (this.CheckPrdNamePrefix(node.InnerText) && this.CheckReplacePreItem(node.InnerText, dicKeyAndPrdInfo[prdInfo.ItemCode]))
                                    {
                                        existingInfo.Name = node.InnerText.Replace("\n", "").Trim();
                                        dicKeyAndPrdInfo[prdInfo.ItemCode] = existingInfo;
                                    }
                                }
                                else if (this.CheckPrdNamePrefix(node.InnerText))
                                {
                                    prdInfo.Name = node.InnerText.Replace("\n", "").Trim();
                                    dicKeyAndPrdInfo[prdInfo.ItemCode] = prdInfo;
                                }
                            }
                        }
                    }
                    // The current page, if it is itself a product, gets its main image from the
                    // first element id found for its sys id. The entry is added or replaced under
                    // its ItemCode only when one of those elements exists.
                    prdInfo = this.Presenter.GetPrdInfo(this.wb.Browser.MainFrame.Url, false);
                    if (prdInfo != null)
                    {
                        List<string> imageElementIds = new List<string>();
                        switch (prdInfo.SysId)
                        {
                            case 1:
                                imageElementIds.Add("J_ImgBooth");
                                break;

                            case 2:
                                imageElementIds.Add("pfhlkd_smallImage");
                                imageElementIds.Add("picviewimger");
                                imageElementIds.Add("smallImage");
                                break;
                        }
                        foreach (string elementId in imageElementIds)
                        {
                            HtmlAgilityPack.HtmlNode imageElement = document.GetElementbyId(elementId);
                            if (imageElement != null)
                            {
                                prdInfo.ImageUrl = DataConvert.ToString(imageElement.GetAttributeValue("src", string.Empty));
                                dicKeyAndPrdInfo[prdInfo.ItemCode] = prdInfo;
                                break;
                            }
                        }
                    }
                    // Any entry still without a name is named by its URL, so the presenter never
                    // receives an empty name.
                    foreach (KeyValuePair<string, ProductInfo> pair in dicKeyAndPrdInfo)
                    {
                        if (string.IsNullOrEmpty(pair.Value.Name))
                        {
                            pair.Value.Name = pair.Value.Url;
                        }
                    }
                }
                if (dicKeyAndPrdInfo == null)
                {
                    dicKeyAndPrdInfo = this.GetDicKeyAndProductInfoByBody();
                    if ((dicKeyAndPrdInfo == null) || (dicKeyAndPrdInfo.Count <= 0))
                    {
                        XtraMessageBox.Show("未能获取页面元素，请确定页面已经加载完成。", "抓取商品提示", MessageBoxButtons.OK);
                        return;
                    }
                }
                // sysId is reset, then taken from the first entry with a non-zero SysId in
                // dictionary enumeration order, and used only to decide whether to show the help
                // dialog.
                sysId = 0;
                foreach (KeyValuePair<string, ProductInfo> entry in dicKeyAndPrdInfo)
                {
                    if ((entry.Value != null) && (entry.Value.SysId != 0))
                    {
                        sysId = entry.Value.SysId;
                        break;
                    }
                }
                // The help dialog appears for sys id 1 unless the user config flag
                // "NoShowSnatchHelpDjs" converts to true.
                bool noShowHelp = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowSnatchHelpDjs", "false"));
                if ((sysId == 1) && !noShowHelp)
                {
                    SnatchHelp help = new SnatchHelp();
                    help.ShowDialog();
                }
                // A non-empty result is handed to the presenter in one call. An empty one tells
                // the user that nothing was found on the page. Any exception during extraction is
                // logged and not shown.
                if (dicKeyAndPrdInfo.Count > 0)
                {
                    this.Presenter.OnDownLoadPageItems(dicKeyAndPrdInfo);
                }
                else
                {
                    XtraMessageBox.Show("当前页没有抓取到任何商品，请重新选择。", "抓取商品提示", MessageBoxButtons.OK);
                }
            }
            catch (Exception exception)
            {
                dicKeyAndPrdInfo = null;
                Log.WriteLog(exception);
            }
        }

        /// <summary>
        /// Disposes the designer components container, which owns cmsWeb, before the base control
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. splitContainer1 holds a fixed 40-pixel toolbar strip above everything
        /// else. Its lower panel holds splitContainer2, whose bottom panel is the action bar
        /// (delete, export, import, add, group price, Next). Its upper panel wraps splitContainer3,
        /// with the browser above and the product grid below it (at least 100 pixels). The
        /// whole-page entries and the shop-category entry start hidden (Visible = false).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ChooseItemView));
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            this.cmsWeb = new ContextMenuStrip(this.components);
            this.tsDownloadSelectedPrd = new ToolStripMenuItem();
            this.tsMenuItemDownloadWholePrd = new ToolStripMenuItem();
            this.tsMenuItemDownloadWholeShopPrd = new ToolStripMenuItem();
            this.tsMenuItemDownloadCurrentPrd = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsMenuBatch = new ToolStripMenuItem();
            this.tsMenuTips = new ToolStripMenuItem();
            this.返回ToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.linkHowToSnatch = new LinkLabel();
            this.toolStrip2 = new ToolStrip();
            this.toolStripButton6 = new ToolStripButton();
            this.toolStripButton5 = new ToolStripButton();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton2 = new ToolStripButton();
            this.tsButtonSet = new ToolStripButton();
            this.toolStripButton3 = new ToolStripDropDownButton();
            this.tsTaoBao = new ToolStripMenuItem();
            this.tsPaiPai = new ToolStripMenuItem();
            this.tsAlibaba = new ToolStripMenuItem();
            this.tsJingdong = new ToolStripMenuItem();
            this.toolStripLabel1 = new ToolStripLabel();
            this.tscmbSite = new ToolStripComboBox();
            this.toolStripButton4 = new ToolStripButton();
            this.tssBtnDownloadPrd = new ToolStripDropDownButton();
            this.tsDownloadCurrentPrd = new ToolStripMenuItem();
            this.tsDownloadWholePrds = new ToolStripMenuItem();
            this.tsDownloadWholeShopPrd = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsDownloadBatch = new ToolStripMenuItem();
            this.tsMenuSnatchByTips = new ToolStripMenuItem();
            this.按店铺分类抓取ToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainer2 = new SplitContainer();
            this.panel1 = new PanelControl();
            this.splitContainer3 = new SplitContainer();
            this.wb = new WebBrowserControl();
            this.dgvSnatchItemList = new RenrafenDataGridViewWithCheckBox();
            this.pictureEdit1 = new PictureEdit();
            this.lnkAdd = new LinkLabel();
            this.linkLabel1 = new LinkLabel();
            this.ckSnatchGroupPrice = new CheckBox();
            this.btnNext = new SimpleButton();
            this.lnkImport = new LinkLabel();
            this.lnkExport = new LinkLabel();
            this.lnkDeleteItem = new LinkLabel();
            this.cmsWeb.SuspendLayout();
            ((ISupportInitialize)this.splitContainer1).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((ISupportInitialize)this.splitContainer2).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((ISupportInitialize)this.panel1).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.splitContainer3).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((ISupportInitialize)this.dgvSnatchItemList).BeginInit();
            ((ISupportInitialize)this.pictureEdit1.Properties).BeginInit();
            base.SuspendLayout();
            this.cmsWeb.Items.AddRange(new ToolStripItem[] { this.tsDownloadSelectedPrd, this.tsMenuItemDownloadWholePrd, this.tsMenuItemDownloadWholeShopPrd, this.tsMenuItemDownloadCurrentPrd, this.toolStripSeparator2, this.tsMenuBatch, this.tsMenuTips, this.返回ToolStripMenuItem });
            this.cmsWeb.Name = "contextMenuStrip1";
            this.cmsWeb.RenderMode = ToolStripRenderMode.System;
            this.cmsWeb.Size = new Size(0xbd, 0xa4);
            this.cmsWeb.Opening += new CancelEventHandler(this.cmsWeb_Opening);
            this.tsDownloadSelectedPrd.Name = "tsDownloadSelectedPrd";
            this.tsDownloadSelectedPrd.Size = new Size(0xbc, 0x16);
            this.tsDownloadSelectedPrd.Text = "抓取该商品(&S)";
            this.tsDownloadSelectedPrd.Click += new EventHandler(this.tsDownloadSelectedPrd_Click);
            this.tsMenuItemDownloadWholePrd.Name = "tsMenuItemDownloadWholePrd";
            this.tsMenuItemDownloadWholePrd.Size = new Size(0xbc, 0x16);
            this.tsMenuItemDownloadWholePrd.Text = "抓取整页商品(&P)";
            this.tsMenuItemDownloadWholePrd.Visible = false;
            this.tsMenuItemDownloadWholePrd.Click += new EventHandler(this.tsDownloadWholePrds_Click);
            this.tsMenuItemDownloadWholeShopPrd.Name = "tsMenuItemDownloadWholeShopPrd";
            this.tsMenuItemDownloadWholeShopPrd.Size = new Size(0xbc, 0x16);
            this.tsMenuItemDownloadWholeShopPrd.Text = "抓取整店商品(&H)";
            this.tsMenuItemDownloadWholeShopPrd.Click += new EventHandler(this.tsDownloadWholeShopPrd_Click);
            this.tsMenuItemDownloadCurrentPrd.Name = "tsMenuItemDownloadCurrentPrd";
            this.tsMenuItemDownloadCurrentPrd.Size = new Size(0xbc, 0x16);
            this.tsMenuItemDownloadCurrentPrd.Text = "抓取当前网址商品(&C)";
            this.tsMenuItemDownloadCurrentPrd.Click += new EventHandler(this.tsDownloadCurrentPrd_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(0xb9, 6);
            this.tsMenuBatch.Name = "tsMenuBatch";
            this.tsMenuBatch.Size = new Size(0xbc, 0x16);
            this.tsMenuBatch.Text = "批量抓取";
            this.tsMenuBatch.Click += new EventHandler(this.tsMenuBatch_Click);
            this.tsMenuTips.Name = "tsMenuTips";
            this.tsMenuTips.Size = new Size(0xbc, 0x16);
            this.tsMenuTips.Text = "按向导抓取";
            this.tsMenuTips.Click += new EventHandler(this.tsMenuTips_Click);
            this.返回ToolStripMenuItem.Name = "返回ToolStripMenuItem";
            this.返回ToolStripMenuItem.Size = new Size(0xbc, 0x16);
            this.返回ToolStripMenuItem.Text = "返回";
            this.返回ToolStripMenuItem.Click += new EventHandler(this.返回ToolStripMenuItem_Click);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.linkHowToSnatch);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip2);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new Size(0x3c5, 0x239);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 2;
            this.linkHowToSnatch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkHowToSnatch.AutoSize = true;
            this.linkHowToSnatch.BackColor = Color.Transparent;
            this.linkHowToSnatch.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.linkHowToSnatch.Location = new Point(0x367, 12);
            this.linkHowToSnatch.Name = "linkHowToSnatch";
            this.linkHowToSnatch.Size = new Size(0x5b, 14);
            this.linkHowToSnatch.TabIndex = 20;
            this.linkHowToSnatch.TabStop = true;
            this.linkHowToSnatch.Text = "如何抓取商品？";
            this.linkHowToSnatch.Click += new EventHandler(this.linkHowToSnatch_Click);
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = Color.Transparent;
            this.toolStrip2.ImageScalingSize = new Size(0x18, 0x18);
            this.toolStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripButton6, this.toolStripButton5, this.toolStripButton1, this.toolStripButton2, this.tsButtonSet, this.toolStripButton3, this.toolStripLabel1, this.tscmbSite, this.toolStripButton4, this.tssBtnDownloadPrd });
            this.toolStrip2.Location = new Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = ToolStripRenderMode.System;
            this.toolStrip2.Size = new Size(0x3c5, 0x29);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStripButton6.AutoSize = false;
            this.toolStripButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton6.Image = (Image) manager.GetObject("toolStripButton6.Image");
            this.toolStripButton6.ImageTransparentColor = Color.Magenta;
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Size = new Size(0x20, 0x26);
            this.toolStripButton6.Text = "后退";
            this.toolStripButton6.Click += new EventHandler(this.toolStripButton6_Click);
            this.toolStripButton5.AutoSize = false;
            this.toolStripButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton5.Image = (Image) manager.GetObject("toolStripButton5.Image");
            this.toolStripButton5.ImageTransparentColor = Color.Magenta;
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Size = new Size(0x20, 0x26);
            this.toolStripButton5.Text = "前进";
            this.toolStripButton5.Click += new EventHandler(this.toolStripButton5_Click);
            this.toolStripButton1.AutoSize = false;
            this.toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = (Image) manager.GetObject("toolStripButton1.Image");
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(0x20, 0x26);
            this.toolStripButton1.Text = "停止";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            this.toolStripButton2.AutoSize = false;
            this.toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton2.Image = (Image) manager.GetObject("toolStripButton2.Image");
            this.toolStripButton2.ImageTransparentColor = Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new Size(0x20, 0x26);
            this.toolStripButton2.Text = "刷新";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            this.tsButtonSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsButtonSet.Image = Properties.Resources.主工具栏_常用工具1;
            this.tsButtonSet.ImageTransparentColor = Color.Magenta;
            this.tsButtonSet.Name = "tsButtonSet";
            this.tsButtonSet.Size = new Size(0x1c, 0x26);
            this.tsButtonSet.Text = "设置";
            this.tsButtonSet.Click += new EventHandler(this.tsButtonSet_Click);
            this.toolStripButton3.AutoSize = false;
            this.toolStripButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.DropDownItems.AddRange(new ToolStripItem[] { this.tsTaoBao, this.tsPaiPai, this.tsAlibaba, this.tsJingdong });
            this.toolStripButton3.Image = (Image) manager.GetObject("toolStripButton3.Image");
            this.toolStripButton3.ImageTransparentColor = Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new Size(0x29, 0x26);
            this.toolStripButton3.Text = "收藏夹";
            this.tsTaoBao.Image = Properties.Resources.taobao;
            this.tsTaoBao.Name = "tsTaoBao";
            this.tsTaoBao.Size = new Size(0x84, 30);
            this.tsTaoBao.Text = "淘宝网";
            this.tsTaoBao.Click += new EventHandler(this.tsTaoBao_Click);
            this.tsPaiPai.Image = Properties.Resources.paipai;
            this.tsPaiPai.Name = "tsPaiPai";
            this.tsPaiPai.Size = new Size(0x84, 30);
            this.tsPaiPai.Text = "拍拍网";
            this.tsPaiPai.Click += new EventHandler(this.tsPaiPai_Click);
            this.tsAlibaba.Image = Properties.Resources.alibaba;
            this.tsAlibaba.Name = "tsAlibaba";
            this.tsAlibaba.Size = new Size(0x84, 30);
            this.tsAlibaba.Text = "阿里巴巴";
            this.tsAlibaba.Click += new EventHandler(this.tsAlibaba_Click);
            this.tsJingdong.Image = Properties.Resources.Jdlogo;
            this.tsJingdong.Name = "tsJingdong";
            this.tsJingdong.Size = new Size(0x84, 30);
            this.tsJingdong.Text = "京东商城";
            this.tsJingdong.Click += new EventHandler(this.tsJingdong_Click);
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(0x23, 0x26);
            this.toolStripLabel1.Text = "网址";
            this.tscmbSite.Name = "tscmbSite";
            this.tscmbSite.Size = new Size(500, 0x29);
            this.tscmbSite.DropDown += new EventHandler(this.tscmbSite_DropDown);
            this.tscmbSite.SelectedIndexChanged += new EventHandler(this.tscmbSite_SelectedIndexChanged);
            this.tscmbSite.KeyDown += new KeyEventHandler(this.tscmbSite_KeyDown);
            this.tscmbSite.Click += new EventHandler(this.tscmbSite_Click);
            this.toolStripButton4.AutoSize = false;
            this.toolStripButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripButton4.Image = (Image) manager.GetObject("toolStripButton4.Image");
            this.toolStripButton4.ImageTransparentColor = Color.Magenta;
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Size = new Size(0x20, 0x26);
            this.toolStripButton4.Text = "转到";
            this.toolStripButton4.Click += new EventHandler(this.toolStripButton4_Click);
            this.tssBtnDownloadPrd.AutoSize = false;
            this.tssBtnDownloadPrd.DropDownItems.AddRange(new ToolStripItem[] { this.tsDownloadCurrentPrd, this.tsDownloadWholePrds, this.tsDownloadWholeShopPrd, this.toolStripSeparator1, this.tsDownloadBatch, this.tsMenuSnatchByTips, this.按店铺分类抓取ToolStripMenuItem });
            this.tssBtnDownloadPrd.Image = (Image) manager.GetObject("tssBtnDownloadPrd.Image");
            this.tssBtnDownloadPrd.ImageTransparentColor = Color.Magenta;
            this.tssBtnDownloadPrd.Name = "tssBtnDownloadPrd";
            this.tssBtnDownloadPrd.Size = new Size(0x60, 0x26);
            this.tssBtnDownloadPrd.Text = "抓取商品";
            this.tssBtnDownloadPrd.DropDownOpening += new EventHandler(this.tssBtnDownloadPrd_DropDownOpening);
            this.tsDownloadCurrentPrd.Name = "tsDownloadCurrentPrd";
            this.tsDownloadCurrentPrd.Size = new Size(0xac, 0x16);
            this.tsDownloadCurrentPrd.Text = "抓取当前网址商品";
            this.tsDownloadCurrentPrd.Click += new EventHandler(this.tsDownloadCurrentPrd_Click);
            this.tsDownloadWholePrds.Name = "tsDownloadWholePrds";
            this.tsDownloadWholePrds.Size = new Size(0xac, 0x16);
            this.tsDownloadWholePrds.Text = "抓取整页商品";
            this.tsDownloadWholePrds.Visible = false;
            this.tsDownloadWholePrds.Click += new EventHandler(this.tsDownloadWholePrds_Click);
            this.tsDownloadWholeShopPrd.Name = "tsDownloadWholeShopPrd";
            this.tsDownloadWholeShopPrd.Size = new Size(0xac, 0x16);
            this.tsDownloadWholeShopPrd.Text = "抓取整店商品";
            this.tsDownloadWholeShopPrd.Click += new EventHandler(this.tsDownloadWholeShopPrd_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(0xa9, 6);
            this.tsDownloadBatch.Name = "tsDownloadBatch";
            this.tsDownloadBatch.Size = new Size(0xac, 0x16);
            this.tsDownloadBatch.Text = "批量抓取商品";
            this.tsDownloadBatch.Click += new EventHandler(this.tsDownloadBatch_Click);
            this.tsMenuSnatchByTips.Name = "tsMenuSnatchByTips";
            this.tsMenuSnatchByTips.Size = new Size(0xac, 0x16);
            this.tsMenuSnatchByTips.Text = "按向导抓取";
            this.tsMenuSnatchByTips.Click += new EventHandler(this.tsMenuSnatchByTips_Click);
            this.按店铺分类抓取ToolStripMenuItem.Name = "按店铺分类抓取ToolStripMenuItem";
            this.按店铺分类抓取ToolStripMenuItem.Size = new Size(0xac, 0x16);
            this.按店铺分类抓取ToolStripMenuItem.Text = "按店铺分类抓取";
            this.按店铺分类抓取ToolStripMenuItem.Visible = false;
            this.按店铺分类抓取ToolStripMenuItem.Click += new EventHandler(this.按店铺分类抓取ToolStripMenuItem_Click);
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            this.splitContainer2.Panel1MinSize = 40;
            this.splitContainer2.Panel2.Controls.Add(this.lnkAdd);
            this.splitContainer2.Panel2.Controls.Add(this.linkLabel1);
            this.splitContainer2.Panel2.Controls.Add(this.ckSnatchGroupPrice);
            this.splitContainer2.Panel2.Controls.Add(this.btnNext);
            this.splitContainer2.Panel2.Controls.Add(this.lnkImport);
            this.splitContainer2.Panel2.Controls.Add(this.lnkExport);
            this.splitContainer2.Panel2.Controls.Add(this.lnkDeleteItem);
            this.splitContainer2.Panel2MinSize = 40;
            this.splitContainer2.Size = new Size(0x3c5, 0x211);
            this.splitContainer2.SplitterDistance = 0x1e5;
            this.splitContainer2.TabIndex = 0;
            this.panel1.BorderStyle = BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.splitContainer3);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x3c5, 0x1e5);
            this.panel1.TabIndex = 20;
            this.splitContainer3.Dock = DockStyle.Fill;
            this.splitContainer3.FixedPanel = FixedPanel.Panel2;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = Orientation.Horizontal;
            this.splitContainer3.Panel1.Controls.Add(this.wb);
            this.splitContainer3.Panel2.Controls.Add(this.dgvSnatchItemList);
            this.splitContainer3.Panel2.Controls.Add(this.pictureEdit1);
            this.splitContainer3.Panel2MinSize = 100;
            this.splitContainer3.Size = new Size(0x3c5, 0x1e5);
            this.splitContainer3.SplitterDistance = 0x143;
            this.splitContainer3.TabIndex = 0;
            this.wb.ContextMenuStrip = this.cmsWeb;
            this.wb.Dock = DockStyle.Fill;
            this.wb.Location = new Point(0, 0);
            this.wb.Name = "wb";
            this.wb.NavigateUrl = "about:blank";
            this.wb.Size = new Size(0x3c5, 0x143);
            this.wb.TabIndex = 0x15;
            this.wb.Text = "myWebBrowser1";
            this.dgvSnatchItemList.AllowUserToAddRows = false;
            this.dgvSnatchItemList.AllowUserToDeleteRows = false;
            style.BackColor = SystemColors.Info;
            this.dgvSnatchItemList.AlternatingRowsDefaultCellStyle = style;
            this.dgvSnatchItemList.BackgroundColor = SystemColors.Window;
            this.dgvSnatchItemList.BorderStyle = BorderStyle.None;
            this.dgvSnatchItemList.CheckBoxColumnVisible = true;
            this.dgvSnatchItemList.CheckedChangedWithRowSelected = true;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("Tahoma", 9f);
            style2.ForeColor = SystemColors.WindowText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dgvSnatchItemList.ColumnHeadersDefaultCellStyle = style2;
            this.dgvSnatchItemList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSnatchItemList.DispalyTotalInfo = true;
            this.dgvSnatchItemList.Dock = DockStyle.Fill;
            this.dgvSnatchItemList.Location = new Point(0, 0);
            this.dgvSnatchItemList.Name = "dgvSnatchItemList";
            this.dgvSnatchItemList.ReadOnly = true;
            style3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("Tahoma", 9f);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dgvSnatchItemList.RowHeadersDefaultCellStyle = style3;
            this.dgvSnatchItemList.RowHeadersWidth = 0x41;
            this.dgvSnatchItemList.RowTemplate.Height = 0x12;
            this.dgvSnatchItemList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvSnatchItemList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSnatchItemList.Size = new Size(0x3c5, 0x9d);
            this.dgvSnatchItemList.TabIndex = 15;
            this.dgvSnatchItemList.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvSnatchItemList_CellMouseDown);
            this.pictureEdit1.Dock = DockStyle.Bottom;
            this.pictureEdit1.Location = new Point(0, 0x9d);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new Size(0x3c5, 1);
            this.pictureEdit1.TabIndex = 0x10;
            this.lnkAdd.Anchor = AnchorStyles.Left;
            this.lnkAdd.AutoSize = true;
            this.lnkAdd.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lnkAdd.Location = new Point(0xbc, 10);
            this.lnkAdd.Name = "lnkAdd";
            this.lnkAdd.Size = new Size(0x37, 14);
            this.lnkAdd.TabIndex = 0x16;
            this.lnkAdd.TabStop = true;
            this.lnkAdd.Text = "增加地址";
            this.lnkAdd.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAdd_LinkClicked);
            this.linkLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(0x353, 13);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x67, 14);
            this.linkLabel1.TabIndex = 0x15;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "多种抓取方式说明";
            this.linkLabel1.Click += new EventHandler(this.linkLabel1_Click);
            this.ckSnatchGroupPrice.Anchor = AnchorStyles.None;
            this.ckSnatchGroupPrice.AutoSize = true;
            this.ckSnatchGroupPrice.Location = new Point(0x147, 12);
            this.ckSnatchGroupPrice.Name = "ckSnatchGroupPrice";
            this.ckSnatchGroupPrice.Size = new Size(0x62, 0x12);
            this.ckSnatchGroupPrice.TabIndex = 0x13;
            this.ckSnatchGroupPrice.Text = "抓取团购价格";
            this.ckSnatchGroupPrice.UseVisualStyleBackColor = true;
            this.btnNext.Anchor = AnchorStyles.None;
            this.btnNext.Location = new Point(0x1c6, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(0x4b, 0x17);
            this.btnNext.TabIndex = 0x10;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.lnkImport.Anchor = AnchorStyles.Left;
            this.lnkImport.AutoSize = true;
            this.lnkImport.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lnkImport.Location = new Point(0x7f, 10);
            this.lnkImport.Name = "lnkImport";
            this.lnkImport.Size = new Size(0x37, 14);
            this.lnkImport.TabIndex = 15;
            this.lnkImport.TabStop = true;
            this.lnkImport.Text = "导入地址";
            this.lnkImport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkImport_LinkClicked);
            this.lnkExport.Anchor = AnchorStyles.Left;
            this.lnkExport.AutoSize = true;
            this.lnkExport.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lnkExport.Location = new Point(0x42, 10);
            this.lnkExport.Name = "lnkExport";
            this.lnkExport.Size = new Size(0x37, 14);
            this.lnkExport.TabIndex = 15;
            this.lnkExport.TabStop = true;
            this.lnkExport.Text = "导出地址";
            this.lnkExport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExport_LinkClicked);
            this.lnkDeleteItem.Anchor = AnchorStyles.Left;
            this.lnkDeleteItem.AutoSize = true;
            this.lnkDeleteItem.LinkBehavior = LinkBehavior.AlwaysUnderline;
            this.lnkDeleteItem.Location = new Point(5, 10);
            this.lnkDeleteItem.Name = "lnkDeleteItem";
            this.lnkDeleteItem.Size = new Size(0x37, 14);
            this.lnkDeleteItem.TabIndex = 15;
            this.lnkDeleteItem.TabStop = true;
            this.lnkDeleteItem.Text = "删除商品";
            this.lnkDeleteItem.Click += new EventHandler(this.lnkDeleteItem_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.splitContainer1);
            base.Name = "ChooseItemView";
            base.Size = new Size(0x3c5, 0x239);
            this.SizeChanged += new EventHandler(this.ChooseItemView_SizeChanged);
            this.KeyDown += new KeyEventHandler(this.ChooseItemView_KeyDown);
            this.cmsWeb.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer1).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((ISupportInitialize)this.splitContainer2).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((ISupportInitialize)this.panel1).EndInit();
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((ISupportInitialize)this.splitContainer3).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((ISupportInitialize)this.dgvSnatchItemList).EndInit();
            ((ISupportInitialize)this.pictureEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
