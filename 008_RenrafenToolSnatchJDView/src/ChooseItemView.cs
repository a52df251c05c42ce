/*
 * Lets the user browse shop pages in an embedded browser, gather product links into a
 * pending-items grid, and pass that list to the presenter as the next step. Products enter by
 * several routes: a scan of the current page (DOM links first, a regex over the page source as
 * fallback), single-item menu commands, batch or imported link lists, and shop or category pulls.
 * Most routes go through the presenter, which later refills the grid through BindGridView.
 * Presenter must be assigned and ShowControl called before the user acts, because handlers use the
 * presenter and the name filter. The browser's last status text is stored in currentLinkUrl and
 * read by the context menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IfacesEnumsStructsClasses;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.SnatchJD.Common;
using Renrafen.Tool.SnatchJD.IPresenter;
using Renrafen.Tool.SnatchJD.IView;
using Renrafen.Tool.SnatchJD.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using csExWB;
using System.Web;
using TipsView = Renrafen.Tool.Snatch.View.TipsView;
using BatchSnatchView = Renrafen.Tool.Snatch.View.BatchSnatchView;
using BatchSnatchView_New = Renrafen.Tool.Snatch.View.BatchSnatchView_New;

namespace Renrafen.Tool.SnatchJD.View
{
    public partial class ChooseItemView : DevExpress.XtraEditors.XtraUserControl, IChooseItemView, IViewBase
    {
        /// <summary>
        /// Name of the query parameter that the help link adds, holding the logged-in user's
        /// sequence value.
        /// </summary>
        const string SEC_ID = "secId";
        /// <summary>
        /// Link-text prefixes that stop anchor text from being used as a product name. It stays
        /// null until ShowControl fills it, and CheckPrdNamePrefix loops over it, so page scans
        /// need ShowControl to have run.
        /// </summary>
        private List<string> lstSpecificPrdNamePrefix;
        /// <summary>
        /// Created again on every Navigate call and used there only to validate the typed address.
        /// </summary>
        private WebBrowserController webBrowserController;
        /// <summary>
        /// Read once at construction; when true, ShowControl hides the other site shortcuts, the
        /// promo-price checkbox and its icon.
        /// </summary>
        private bool isOnlyShowJingdong = CommonClass.isOnlyShowJingdong;

        /// <summary>
        /// The last LinkInfo built for a single-item download; each such download replaces it.
        /// </summary>
        private LinkInfo linkItem;
        /// <summary>
        /// The browser's most recent status-bar text, set by wb_StatusTextChange; cmsWeb_Opening
        /// uses it as the URL of the link under the pointer.
        /// </summary>
        private string currentLinkUrl;

        /// <summary>
        /// The grid columns have to exist before BindGridView runs, because every cell is addressed
        /// by column name. The two checkboxes are restored from the same user-config keys that
        /// btnNext_Click saves. They default to false for promo price and true for source name.
        /// </summary>
        public ChooseItemView()
        {
            InitializeComponent();
            InitColumns();
            ckSnatchPromoPrice.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SnatchPromoPrice", "false"));
            ckSourceItemName.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SourceItemName", "true"));
        }

        #region IChooseItemView 成员 公共事件

        /// <summary>
        /// Prepares the view for display: it resets the address list and site shortcuts, has the
        /// tool view host this control, and builds the name-prefix filter used by the page scans.
        /// </summary>
        public void ShowControl(string[] urls, bool isShowSnatchShop)
        {
            // Whole-shop download is offered from the toolbar and the context menu, so both menu
            // items follow the same flag.
            tsDownloadWholeShopPrd.Visible = isShowSnatchShop;
            tsMenuItemDownloadWholeShopPrd.Visible = isShowSnatchShop;
            // Clearing first means each call replaces the address history instead of adding to it.
            tscmbSite.Items.Clear();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    // The count is checked before each Add, so adding goes on while the list holds
                    // 10 or fewer items. With 15 non-empty URLs, items 0 to 10 are kept, which is
                    // 11 entries; null or empty entries are skipped and do not count.
                    if (!string.IsNullOrEmpty(url) && tscmbSite.Items.Count <= 10)
                    {
                        tscmbSite.Items.Add(url);
                    }
                }

            }

            // If no tool view is registered for this tool code, the display step is skipped and
            // the rest of the setup still runs.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
            // Built again on every call; CheckPrdNamePrefix needs it to be non-null.
            lstSpecificPrdNamePrefix = GetSpecificPrdNamesPrefix();
            // Replaces any half-typed address with the page the browser is on now.
            tscmbSite.Text = wb.LocationUrl;
            tsAlibaba.Visible = !isOnlyShowJingdong;
            tsTaoBao.Visible = !isOnlyShowJingdong;
            tsPaiPai.Visible = !isOnlyShowJingdong;
            ckSnatchPromoPrice.Visible = !isOnlyShowJingdong;
            pictureBox1.Visible = !isOnlyShowJingdong;
        }

        /// <summary>
        /// Same setup as the two-argument overload, then fills the grid from the waiting list.
        /// </summary>
        public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop)
        {
            ShowControl(urls, isShowSnatchShop);
            BindGridView(waitDownLoadItemList);
        }

        /// <summary>
        /// 显示要下载的商品
        /// </summary>
        public void BindGridView(IList<Sp_waitDownloadItem> list)
        {
            // A null or empty list returns before clearing, so the rows already in the grid
            // remain; an empty list never empties the grid.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Each existing row is disposed before the collection is cleared, then rows are
            // rebuilt from the list in order.
            for (int i = 0; i < dgvSnatchItemList.Rows.Count; i++)
            {
                dgvSnatchItemList.Rows[i].Dispose();
            }
            dgvSnatchItemList.Rows.Clear();

            for (int i = 0; i < list.Count; i++)
            {
                Sp_waitDownloadItem waItem = new Sp_waitDownloadItem();
                int j = dgvSnatchItemList.Rows.Add();
                DataGridViewRow row = dgvSnatchItemList.Rows[j];
                row.Cells["Id"].Value = list[i].Id;
                row.Cells["SysId"].Value = list[i].Sysid;
                // The numeric platform id selects the display label. Ids 1, 2, 7 and 9 get a
                // label; 8 and any other value leave SysName empty.
                switch (list[i].Sysid)
                {
                    case 1: //淘宝
                        row.Cells["SysName"].Value = "淘宝网";
                        break;
                    case 2: //拍拍
                        row.Cells["SysName"].Value = "拍拍网";
                        break;
                    case 7: //阿里
                        row.Cells["SysName"].Value = "阿里巴巴";
                        break;
                    case 9: //京东
                        row.Cells["SysName"].Value = "京东商城";
                        break;
                    case 8: //我的云店铺
                        break;
                }
                row.Cells["Name"].Value = list[i].Name;
                // Fills the Delete link column; clicks on it are handled in
                // dgvSnatchItemList_CellMouseDown.
                row.Cells["Delete"].Value = "删除";
                row.Cells["OnlineKey"].Value = list[i].Onlinekey;
                // OnlineKey is the key used for deletion and for the filter in btnNext_Click;
                // Detailurl is used for navigation and export.
                row.Cells["Detailurl"].Value = list[i].Detailurl;
            }
            // Row headers are numbered only after every row has been added.
            SortGridRowHeaderIndex(dgvSnatchItemList);

            // This only warns: all rows stay bound, and btnNext_Click refuses more than 5000
            // items.
            if (list.Count > 5000)
            {
                XtraMessageBox.Show("单次抓取的商品数量不能大于5000，请删除超过数量的待抓取商品，并单击“下一步”，以开始下载待抓取的商品");
            }
        }

        /// <summary>
        /// 为列表中的可见行依次设置行号
        /// </summary>
        /// <param name="dgvGrid"></param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbers only visible rows, counting from 1. For rows visible, hidden, visible, the
            // headers become "1", unchanged, "2"; hidden rows keep their old header value.
            int iRowIndex = 1;
            for (int i = 0; i < dgvGrid.Rows.Count; i++)
            {
                if (dgvGrid.Rows[i].Visible)
                {
                    dgvGrid.Rows[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvGrid.Rows[i].HeaderCell.Value = iRowIndex.ToString();
                    iRowIndex++;
                }
            }
        }

        #endregion

        #region 私有方法

        private void dgvSnatchItemList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A click on a header cell gives index -1, and that is ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // After confirmation the presenter deletes the pending item by OnlineKey first, then
            // the row is removed from the grid; if the user cancels, nothing changes.
            if (dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Delete")
            {
                DialogResult dr = XtraMessageBox.Show("您确定删除此抓取的商品吗？", "抓取商品提示", MessageBoxButtons.OKCancel);
                if (dr.Equals(DialogResult.OK))
                {
                    string onlineKey = DataConvert.ToString(dgvSnatchItemList.Rows[e.RowIndex].Cells["OnlineKey"].Value);
                    Presenter.DeleteWaitDownLoad(onlineKey);
                    dgvSnatchItemList.Rows.Remove(dgvSnatchItemList.Rows[e.RowIndex]);
                }
            }
            // A click on the product name loads that item's detail URL in the embedded browser,
            // not an outside browser.
            if (dgvSnatchItemList.Columns[e.ColumnIndex].Name == "Name")
            {
                wb.Navigate(DataConvert.ToString(dgvSnatchItemList.Rows[e.RowIndex].Cells["Detailurl"].Value));
            }

            // Renumbers after every cell click, including clicks that removed nothing.
            SortGridRowHeaderIndex(dgvSnatchItemList);
        }

        /// <summary>
        /// 构造列表数据源
        /// </summary>
        private void InitColumns()
        {
            // The columns are rebuilt from scratch with the checkbox column added first. The
            // column names are the keys used by BindGridView, the click handler and export, and
            // TransformRow matches them to properties of Sp_waitDownloadItem ignoring case, so
            // renaming a column breaks that mapping.
            dgvSnatchItemList.Columns.Clear();
            dgvSnatchItemList.AddCheckBoxColumn();
            //序列号
            dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Id",
                ValueType = typeof(int),
                HeaderText = "",
                Visible = false
            });
            // SysId is hidden; it is ignored by case only when TransformRow maps it to the item's
            // Sysid property.
            dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "SysId",
                ValueType = typeof(int),
                HeaderText = "",
                Visible = false
            });

            // Holds the platform label that BindGridView chose from the id.
            dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "SysName",
                ValueType = typeof(string),
                HeaderText = "所属平台",
                Width = 100,
                Visible = true
            });

            // A link column so a click on the name can open the detail page; it fills the width
            // left over.
            dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn
            {
                Name = "Name",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ValueType = typeof(string),
                HeaderText = "商品名称",
                Visible = true
            });
            // Its cells hold plain text set in BindGridView; the click is handled in the
            // mouse-down handler.
            dgvSnatchItemList.Columns.Add(new DataGridViewLinkColumn
            {
                Name = "Delete",
                HeaderText = "删除",
                Width = 80,
                Visible = true
            });
            // Hidden, yet required: rows with an empty OnlineKey are dropped in btnNext_Click and
            // cannot be deleted through the presenter.
            dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "OnlineKey",
                ValueType = typeof(string),
                HeaderText = "",
                Visible = false
            });
            // Hidden detail-page URL, used for navigation from the Name column and written out by
            // export.
            dgvSnatchItemList.Columns.Add(new DataGridViewTextBoxColumn
            {
                Name = "Detailurl",
                ValueType = typeof(string),
                HeaderText = "",
                Visible = false
            });
        }

        /// <summary>
        /// Converts every grid row with TransformRow and keeps those whose Onlinekey is non-empty,
        /// enforces the count limits and the promo-price license check, then hands the list to the
        /// presenter and saves the two checkbox settings.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("您还没有抓取商品，无法进行下一步", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            IList<Sp_waitDownloadItem> checkedItem = new List<Sp_waitDownloadItem>();
            Sp_waitDownloadItem item = null;
            for (int i = 0; i < dgvSnatchItemList.Rows.Count; i++)
            {
                // Each row becomes a new Sp_waitDownloadItem filled from cells whose column name
                // matches a property name.
                item = this.TransformRow<Sp_waitDownloadItem>(dgvSnatchItemList.Rows[i]);
                if (!string.IsNullOrEmpty(item.Onlinekey))
                {
                    checkedItem.Add(item);
                }
            }

            if (checkedItem == null || checkedItem.Count == 0)
            {
                XtraMessageBox.Show("请选取您要下载的抓取过的商品", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The limit is inclusive: 5000 items go ahead, 5001 are refused and nothing is passed
            // on.
            if (checkedItem.Count > 5000)
            {
                XtraMessageBox.Show("单次抓取的最大商品数量为5000条，超过5000条请分次抓取。", "抓取商品提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The promo-price option needs a higher service version. If the presenter reports that
            // one is needed, the box is cleared and the step stops, so the user has to press Next
            // again.
            if (ckSnatchPromoPrice.Checked)
            {
                bool isNeedOrderHighVer = Presenter.NeedOrderHighVer();
                if (isNeedOrderHighVer)
                {
                    ckSnatchPromoPrice.Checked = false;
                    return;
                }
            }
            // The settings are saved only after OnNextStep, so an aborted step leaves the stored
            // settings as they were.
            Presenter.OnNextStep(checkedItem);
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SnatchPromoPrice", ckSnatchPromoPrice.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", CommonData.ToolCode.ToUpper(), "SourceItemName", ckSourceItemName.Checked.ToString());
            try
            {
                // After the handoff the embedded browser and the outer split container are
                // detached and disposed. The fields are set to null first so this control holds no
                // reference to the disposed objects; any failure is logged and not rethrown.
                MyWebBrowser tempWeb = this.wb;
                wb = null;
                tempWeb.Parent = null;
                tempWeb.Dispose();

                SplitContainer sc = splitContainer1;
                splitContainer1 = null;
                sc.Parent = null;
                sc.Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Deletes the rows selected in the grid, which is not the same as the check box column.
        /// Each key is removed through the presenter before its row leaves the grid, then the
        /// remaining rows are renumbered.
        /// </summary>
        private void lnkDeleteItem_Click(object sender, EventArgs e)
        {

            DialogResult dr = XtraMessageBox.Show("您确定删除选中的商品吗？", "抓取商品提示", MessageBoxButtons.OKCancel);
            if (dr.Equals(DialogResult.OK))
            {
                foreach (DataGridViewRow row in dgvSnatchItemList.SelectedRows)
                {
                    string onlineKey = DataConvert.ToString(row.Cells["OnlineKey"].Value);
                    Presenter.DeleteWaitDownLoad(onlineKey);
                    dgvSnatchItemList.Rows.Remove(row);
                    row.Dispose();
                }
                SortGridRowHeaderIndex(dgvSnatchItemList);
            }
        }

        private void tsBtnShowList_Click(object sender, EventArgs e)
        {
        }

        private void tsbtnHideList_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Going back is tried only when the browser reports history; exceptions are logged and the
        /// UI continues.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Mirrors the back button for forward history, with the same logging on failure.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            try
            {
                if (wb.CanGoForward)
                {
                    wb.GoForward();
                }
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex, "前进时出现异常");
            }
        }

        /// <summary>
        /// Stops the current page load without catching errors.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            wb.Stop();
        }

        /// <summary>
        /// Reloads the current page; failures go to the general log.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            try
            {
                wb.Refresh();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Runs the same validated navigation as pressing Enter in the address box.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            Navigate();
        }

        /// <summary>
        /// Enter in the address box navigates to the trimmed text.
        /// </summary>
        private void tscmbSite_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Navigate();
            }
        }

        /// <summary>
        /// Selects the whole address when the box is clicked while not focused, so typing replaces
        /// it.
        /// </summary>
        private void tscmbSite_Click(object sender, EventArgs e)
        {
            if (!this.tscmbSite.Focused)
                tscmbSite.SelectAll();
        }

        /// <summary>
        /// Each time the list opens, the presenter is asked to supply the address list.
        /// </summary>
        private void tscmbSite_DropDown(object sender, EventArgs e)
        {
            Presenter.ShowUrls();
        }

        /// <summary>
        /// Sets the address text and navigates directly, without the checks and presenter notice
        /// done in Navigate.
        /// </summary>
        private void tsRENRAFEN_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.helpclub.example/";
            wb.Navigate(this.tscmbSite.Text);
        }

        /// <summary>
        /// Site shortcut: writes a fixed home page into the address box and loads it directly,
        /// without calling Navigate.
        /// </summary>
        private void tsTaoBao_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.taobao.com/";
            wb.Navigate(this.tscmbSite.Text);
        }
        /// <summary>
        /// Same direct-load pattern as the other site shortcuts.
        /// </summary>
        private void tsPaiPai_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.paipai.com/";
            wb.Navigate(this.tscmbSite.Text);
        }
        /// <summary>
        /// Same direct-load pattern as the other site shortcuts.
        /// </summary>
        private void tsAlibaba_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.alibaba.cn/";
            wb.Navigate(this.tscmbSite.Text);
        }

        /// <summary>
        /// Queues the page now shown as one item, named by the document title. CommonClass.CheckUrl
        /// decides whether the URL is supported; an unsupported URL shows a message and nothing is
        /// sent.
        /// </summary>
        private void tsDownloadCurrentPrd_Click(object sender, EventArgs e)
        {
            linkItem = new LinkInfo();
            linkItem.LinkUrl = wb.Url.ToString();
            linkItem.LinkName = wb.DocumentTitle;

            if (!CommonClass.CheckUrl(linkItem.LinkUrl))
            {
                XtraMessageBox.Show("目前只支持抓取京东商品", "提示信息", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnDownloadCurrentItem(linkItem);
        }

        /// <summary>
        /// Collects every product linked from the current page. The DOM link walk runs first; if it
        /// returns null after an exception or because there are no links, a regex scan of the page
        /// source is tried. An empty result from the fallback stops with a message.
        /// </summary>
        private void tsDownloadWholePrds_Click(object sender, EventArgs e)
        {
            if (!CommonClass.CheckUrl(wb.Url.ToString()))
            {
                XtraMessageBox.Show("目前只支持抓取京东商品", "提示信息", MessageBoxButtons.OK);
                return;
            }
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = GetDicKeyAndProductInfo();
            if (dicKeyAndProductInfo == null)
            {
                dicKeyAndProductInfo = GetDicKeyAndProductInfoByBody();
                if (dicKeyAndProductInfo == null || dicKeyAndProductInfo.Count <= 0)
                {
                    XtraMessageBox.Show("未能获取页面元素，请确定页面已经加载完成。", "抓取商品提示", MessageBoxButtons.OK);
                    return;
                }
            }

            int sysId = 0;
            // The user can turn off the help dialog through the NoShowSnatchHelpDjs config key.
            bool noShowHelp = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "NoShowSnatchHelpDjs", "false"));
            // The first product with a non-zero SysId sets the platform; if that platform is 1 and
            // help is not turned off, a modal help dialog appears before the download.
            foreach (KeyValuePair<string, ProductInfo> item in dicKeyAndProductInfo)
            {
                if (item.Value != null && item.Value.SysId != 0)
                {
                    sysId = item.Value.SysId;
                    break;
                }
            }
            if (sysId == 1 && !noShowHelp)
            {
                SnatchHelp help = new SnatchHelp();
                help.ShowDialog();
            }
            // The DOM walk can return an empty, non-null dictionary; that case skips the fallback
            // and reaches the no-products message here.
            if (dicKeyAndProductInfo != null && dicKeyAndProductInfo.Count > 0)
            {
                Presenter.OnDownLoadPageItems(dicKeyAndProductInfo);
            }
            else
            {
                XtraMessageBox.Show("当前页没有抓取到任何商品，请重新选择。", "抓取商品提示", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Whole-shop download is based on the browser's current location; the presenter handles
        /// the rest.
        /// </summary>
        private void tsDownloadWholeShopPrd_Click(object sender, EventArgs e)
        {
            Presenter.DownloadWholeShop(wb.LocationUrl);
        }

        /// <summary>
        /// Opens the how-to page in the system default browser. An empty configured URL, or one
        /// that matches either of two known help pages, is replaced with a fixed page, and the
        /// user's sequence is added under SEC_ID.
        /// </summary>
        private void linkHowToSnatch_Click(object sender, EventArgs e)
        {
            string url = AppConfig.GetConfig("AppConfig", "Url", "HowtoSnatch");
            if (string.IsNullOrEmpty(url) ||
                url.IndexOf("http://www.helpclub.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0 ||
                url.IndexOf("http://www.shophelper.example/Help.aspx?id=1118", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                url = "http://www.helpclub.example/Help.aspx?id=1436";
            }
            url = UrlUtil.AddParmToUrl(url, SEC_ID, CurrentLoginUser.Sequence);
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Validates the trimmed address, loads it in the browser, then tells the presenter about
        /// the new URL. An invalid address shows a message and returns focus to the box; exceptions
        /// are logged and shown with their message.
        /// </summary>
        private void Navigate()
        {
            webBrowserController = new WebBrowserController();
            try
            {
                string url = tscmbSite.Text.Trim();
                if (!webBrowserController.IsValidUrl(url))
                {
                    XtraMessageBox.Show("请输入正确的网页地址");
                    tscmbSite.Focus();
                    return;
                }
                wb.Navigate(url);

                Presenter.OnNavigateNewUrl(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog("转到指定地址页面时出现异常", ex);
                XtraMessageBox.Show("转到指定地址页面时出现异常，" + ex.Message);

            }
        }

        /// <summary>
        /// Only top-level navigations update the address box, so frames loading inside a page do
        /// not overwrite it.
        /// </summary>
        private void myWebBrowser_NavigateComplete(object sender, NavigateComplete2EventArgs e)
        {
            if (!e.istoplevel)
            {
                return;
            }
            tscmbSite.Text = e.url;
            SetFATabStripItemTitle(e.url);
        }

        /// <summary>
        /// Sets the address text again; the caller has already set the same value.
        /// </summary>
        private void SetFATabStripItemTitle(string url)
        {
            tscmbSite.Text = url;
        }

        /// <summary>
        /// Fallback scan that pulls href values straight from the raw page source. Each value goes
        /// to the presenter's product lookup and only the first product for each ItemCode is kept.
        /// Names are not set here, so items keep whatever GetPrdInfo put in them.
        /// </summary>
        private Dictionary<string, ProductInfo> GetDicKeyAndProductInfoByBody()
        {
            int sysId = 0;
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
            string html = string.Empty;
            try
            {
                // If reading the source throws, the error is logged and html stays empty, which
                // leads to a null return below.
                html = wb.DocumentSource;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            if (wb == null || wb.DocumentSource == null || string.IsNullOrEmpty(html))
            {
                return null;
            }
            // The regex captures the text after href=: a double-quoted value including its quotes,
            // or otherwise a run of non-space characters. href="a.htm" gives "a.htm" with the
            // quotes, and href=a.htm gives a.htm.
            Regex reg = new Regex("(?<=href=)(?(\")\"([^\"]+?)\"|\\s*[^\\s]*)", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(html);
            if (mc == null || mc.Count <= 0)
            {
                return null;
            }
            string href = string.Empty;
            ProductInfo productInfo = null;
            foreach (Match m in mc)
            {
                if (string.IsNullOrEmpty(m.Value))
                {
                    continue;
                }
                productInfo = new ProductInfo();
                // Removes the surrounding double quotes kept by the quoted branch of the regex.
                href = m.Value.TrimStart('"').TrimEnd('"');
                if (string.IsNullOrEmpty(href))
                {
                    continue;
                }
                // sysId is passed by reference, starts at 0 and is shared across all links, so
                // whatever one lookup writes is what the next lookup receives.
                productInfo = Presenter.GetPrdInfo(href, ref sysId, true);
                // Links with no ItemCode are skipped, and a repeated ItemCode keeps the first
                // product found.
                if (productInfo != null && !string.IsNullOrEmpty(productInfo.ItemCode) && !dicKeyAndProductInfo.ContainsKey(productInfo.ItemCode))
                {
                    dicKeyAndProductInfo[productInfo.ItemCode] = productInfo;
                }
            }
            return dicKeyAndProductInfo;
        }

        /// <summary>
        /// Main page scan. It walks every link in the live DOM and builds ItemCode-to-product
        /// entries, taking the image from a link that wraps exactly one IMG and the name from
        /// suitable anchor text, then may add the page's own product. Any exception turns the
        /// result into null so the caller falls back to the regex scan.
        /// </summary>
        private Dictionary<string, ProductInfo> GetDicKeyAndProductInfo()
        {
            Dictionary<string, ProductInfo> dicKeyAndProductInfo = new Dictionary<string, ProductInfo>();
            try
            {
                string href = string.Empty;
                string picSrc = string.Empty;
                ProductInfo productInfo = null;
                ProductInfo temProductInfo = null;
                IList<MyHtmlElement> imgElements = null;

                // The body HTML is cleaned by the presenter and written back into the page, so
                // this scan also changes what the user sees in the browser.
                string html = wb.MyDocument.Body.DomElement.innerHTML;
                if (!string.IsNullOrEmpty(html))
                {
                    html = Presenter.RemoveProductMeagess(html);
                }
                if (!string.IsNullOrEmpty(html))
                {
                    wb.MyDocument.Body.DomElement.innerHTML = html;
                }
                int sysId = 0;
                if (wb == null || wb.MyDocument == null || wb.MyDocument.Links == null || wb.MyDocument.Links.Count <= 0)
                {
                    return null;
                }

                foreach (MyHtmlElement hd in wb.MyDocument.Links)
                {
                    href = hd.GetAttribute("href");
                    // Skips empty hrefs and hrefs ending in '#', which cannot point to a product.
                    if (string.IsNullOrEmpty(href) || href.EndsWith("#"))
                    {
                        continue;
                    }
                    // Links the presenter cannot resolve to a product are ignored.
                    productInfo = Presenter.GetPrdInfo(href, ref sysId, true);
                    if (productInfo == null)
                    {
                        continue;
                    }
                    imgElements = hd.GetElementsByTagName("IMG");
                    // A link with an image counts only when it contains exactly one IMG with a
                    // non-empty src; the image is stored on the entry for that ItemCode.
                    if (imgElements.Count == 1)
                    {
                        picSrc = imgElements[0].GetAttribute("src");
                        if (!string.IsNullOrEmpty(picSrc))
                        {
                            // For a product seen before, only the image is updated; the stored
                            // entry keeps its other fields.
                            if (dicKeyAndProductInfo.ContainsKey(productInfo.ItemCode))
                            {
                                temProductInfo = dicKeyAndProductInfo[productInfo.ItemCode];
                                temProductInfo.ImageUrl = picSrc;
                            }
                            else
                            {
                                productInfo.ImageUrl = picSrc;
                                dicKeyAndProductInfo[productInfo.ItemCode] = productInfo;
                            }
                            // The anchor text becomes the name only when it passes the prefix and
                            // keyword filter and CheckReplacePreItem prefers it over the current
                            // name.
                            if (CheckPrdNamePrefix(hd.OuterText) && CheckReplacePreItem(hd.OuterText, dicKeyAndProductInfo[productInfo.ItemCode]))
                            {
                                dicKeyAndProductInfo[productInfo.ItemCode].Name = hd.OuterText;
                            }
                        }
                    }
                    else if (dicKeyAndProductInfo.ContainsKey(productInfo.ItemCode))
                    {
                        temProductInfo = dicKeyAndProductInfo[productInfo.ItemCode];
                        if (CheckPrdNamePrefix(hd.OuterText) && CheckReplacePreItem(hd.OuterText, dicKeyAndProductInfo[productInfo.ItemCode]))
                        {
                            temProductInfo.Name = hd.OuterText;
                            dicKeyAndProductInfo[productInfo.ItemCode] = temProductInfo;
                        }
                    }
                    else if (CheckPrdNamePrefix(hd.OuterText))
                    {
                        productInfo.Name = hd.OuterText;
                        dicKeyAndProductInfo[productInfo.ItemCode] = productInfo;
                    }
                }
                // The page's own product, if its location is a product URL, is named by the
                // document title. It is added or overwritten only when an image element with one
                // of the listed ids exists.
                productInfo = Presenter.GetPrdInfo(wb.LocationUrl, false);
                if (productInfo != null)
                {
                    productInfo.Name = wb.DocumentTitle;
                    List<string> imgIdList = new List<string>();
                    // Platforms 1 and 2 have known image element ids; for any other platform the
                    // list stays empty and the page's own product is not added here.
                    switch (productInfo.SysId)
                    {
                        case 1: //淘宝
                            imgIdList.Add("J_ImgBooth");
                            break;
                        case 2: //拍拍
                            imgIdList.Add("pfhlkd_smallImage");
                            imgIdList.Add("picviewimger");
                            imgIdList.Add("smallImage");
                            break;
                    }
                    IHTMLElement imgElement = null;

                    // The first id found in the page wins, and its src attribute becomes the image
                    // URL.
                    foreach (string id in imgIdList)
                    {
                        imgElement = wb.GetElementByID(false, id);
                        if (imgElement != null)
                        {
                            productInfo.ImageUrl = DataConvert.ToString(imgElement.getAttribute("src", 0));
                            dicKeyAndProductInfo[productInfo.ItemCode] = productInfo;
                            break;
                        }
                    }
                }

                // Items that still have no name take their URL as the name, so the grid never
                // shows a blank name.
                foreach (KeyValuePair<string, ProductInfo> item in dicKeyAndProductInfo)
                {
                    if (string.IsNullOrEmpty(item.Value.Name))
                    {
                        item.Value.Name = item.Value.Url;
                    }
                }
            }
            catch (Exception ex)
            {
                dicKeyAndProductInfo = null;
                Log.WriteLog(ex);
            }
            return dicKeyAndProductInfo;
        }

        /// <summary>
        /// Returns true only when the text contains a character in the CJK unified ideograph range
        /// from U+4E00 to U+9FA5 and is longer than the current name, or the current name is empty.
        /// A 5-character text containing one such character replaces a 3-character name; equal
        /// lengths keep the old name, and text without such characters never replaces.
        /// </summary>
        private bool CheckReplacePreItem(string currentHrefText, ProductInfo preProductInfo)
        {
            if (string.IsNullOrEmpty(currentHrefText))
            {
                return false;
            }
            Regex reg = new Regex("[一-龥]", RegexOptions.IgnoreCase);
            if (reg.Match(currentHrefText).Success)
            {
                if (string.IsNullOrEmpty(preProductInfo.Name) || currentHrefText.Length > preProductInfo.Name.Length)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when the text starts with any listed prefix or contains one of four review
        /// or cart words. The word check sits inside the loop, so with an empty prefix list every
        /// text passes.
        /// </summary>
        private bool CheckPrdNamePrefix(string prdName)
        {
            int indexOfPrefix = 0;
            foreach (string prefix in lstSpecificPrdNamePrefix)
            {
                // Only a match at position 0 counts; a listed prefix appearing later in the text
                // is allowed.
                indexOfPrefix = prdName.IndexOf(prefix);
                if (indexOfPrefix == 0)
                {
                    return false;
                }
                if (prdName.Contains("条评价") ||
                    prdName.Contains("评论") ||
                    prdName.Contains("条点评") ||
                    prdName.Contains("购物车"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the fixed list of anchor-text prefixes, such as price signs, tab labels and
        /// paging links, that CheckPrdNamePrefix rejects as product names; a new exclusion is added
        /// by adding it here.
        /// </summary>
        private List<string> GetSpecificPrdNamesPrefix()
        {
            List<string> lstSpecificCkWaresNamesPrefix = new List<string>();
            lstSpecificCkWaresNamesPrefix.Add("￥");
            lstSpecificCkWaresNamesPrefix.Add("商品详情");
            lstSpecificCkWaresNamesPrefix.Add("我知道了");
            lstSpecificCkWaresNamesPrefix.Add("查看保障须知");
            lstSpecificCkWaresNamesPrefix.Add("宝贝详情");
            lstSpecificCkWaresNamesPrefix.Add("评价详情");
            lstSpecificCkWaresNamesPrefix.Add("成交记录");
            lstSpecificCkWaresNamesPrefix.Add("付款方式");
            lstSpecificCkWaresNamesPrefix.Add("留言");
            lstSpecificCkWaresNamesPrefix.Add("点此展开");
            lstSpecificCkWaresNamesPrefix.Add("保障须知");
            lstSpecificCkWaresNamesPrefix.Add("无货举报");
            lstSpecificCkWaresNamesPrefix.Add("全部");
            lstSpecificCkWaresNamesPrefix.Add("服务质量");
            lstSpecificCkWaresNamesPrefix.Add("掌柜推荐");
            lstSpecificCkWaresNamesPrefix.Add("售后服务");
            lstSpecificCkWaresNamesPrefix.Add("{#name#}");
            lstSpecificCkWaresNamesPrefix.Add("新浪微薄");
            lstSpecificCkWaresNamesPrefix.Add("上一");
            lstSpecificCkWaresNamesPrefix.Add("下一");
            lstSpecificCkWaresNamesPrefix.Add("淘江湖");
            lstSpecificCkWaresNamesPrefix.Add("人人网");
            lstSpecificCkWaresNamesPrefix.Add("查看修改前的商品信息");

            return lstSpecificCkWaresNamesPrefix;
        }

        #endregion

        /// <summary>
        /// Before the download menu opens, the current-item entry is enabled only if the browser's
        /// URL resolves to a product.
        /// </summary>
        private void tssBtnDownloadPrd_DropDownOpening(object sender, EventArgs e)
        {
            this.tsDownloadCurrentPrd.Enabled = IsPrdUrl(wb.Url.ToString());
        }

        /// <summary>
        /// A URL counts as a product page exactly when the presenter's lookup returns a non-null
        /// ProductInfo.
        /// </summary>
        private bool IsPrdUrl(string url)
        {
            ProductInfo productInfo = Presenter.GetPrdInfo(url, false);
            return productInfo == null ? false : true;
        }

        /// <summary>
        /// 将表格行转换成实体对象
        /// </summary>
        private T TransformRow<T>(DataGridViewRow row)
        {
            // Creates T with its parameterless constructor and copies each public property whose
            // name matches a grid column, ignoring case. Cell values are assigned as they are, so
            // a property whose type differs from the cell value makes SetValue throw; a null row
            // returns default(T).
            T model = default(T);
            if (row != null)
            {
                model = Activator.CreateInstance<T>();
                //创建实例  
                Type type = model.GetType();
                //获得类  
                System.Reflection.PropertyInfo[] properties = type.GetProperties();
                //设置参数  
                if (properties != null && properties.Length > 0)
                {
                    foreach (System.Reflection.PropertyInfo p in properties)
                    {
                        if (row.DataGridView.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.Name, p.Name, StringComparison.OrdinalIgnoreCase)))
                        {
                            p.SetValue(model, row.Cells[p.Name].Value, null);
                        }
                    }
                }
            }
            return model;
        }


        #region IChooseItemView 成员

        /// <summary>
        /// Injected by the presenter side; every handler that calls Presenter depends on it being
        /// set.
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        #endregion

        /// <summary>
        /// Pop-up windows are cancelled and their URL is loaded in the same embedded browser, with
        /// the address box updated; a pop-up with an empty URL is dropped.
        /// </summary>
        private void wb_NewWindow3(object sender, NewWindow3EventArgs e)
        {
            e.Cancel = true;
            if (!string.IsNullOrEmpty(e.url))
            {
                tscmbSite.Text = e.url;
                wb.Navigate2(e.url);
            }
        }

        /// <summary>
        /// Finds a seller nick on the current page. It tries a hidden seller_nickname input first.
        /// For type 1 it then tries two span patterns and reads data-nick; for other types it reads
        /// the first h3 inside the element with id shop-info. It returns an empty string when
        /// nothing matches or an exception is logged.
        /// </summary>
        private string GetWholeShopLinksOfTaoBao(int taoBaoType)
        {
            string nick = "";
            try
            {
                List<Bean> lstselectAttr = new List<Bean>();

                Bean b2 = new Bean("name", "seller_nickname");
                Bean b3 = new Bean("type", "hidden");
                lstselectAttr.Add(b2);
                lstselectAttr.Add(b3);
                IList<MyHtmlElement> elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "input");
                if (elements != null && elements.Count > 0)
                {
                    nick = elements[0].GetAttribute("value");
                    return nick;
                }
                // Type 1 is used by the category handler for one host and 2 for the other, which
                // decides which set of fallback lookups runs.
                if (taoBaoType == 1)
                {
                    lstselectAttr = new List<Bean>();

                    b2 = new Bean("class", "J_WangWang");
                    Bean b5 = new Bean("data-display", "inline");
                    lstselectAttr.Add(b2);
                    lstselectAttr.Add(b5);
                    elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "span");
                    if (elements != null && elements.Count > 0)
                    {
                        nick = elements[0].GetAttribute("data-nick");
                        return nick;
                    }
                    lstselectAttr = new List<Bean>();

                    b2 = new Bean("class", "ww-light ww-large");
                    Bean b6 = new Bean("data-display", "inline");
                    lstselectAttr.Add(b2);
                    lstselectAttr.Add(b6);
                    elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "span");
                    if (elements != null && elements.Count > 0)
                    {
                        nick = elements[0].GetAttribute("data-nick");
                        return nick;
                    }
                }
                else
                {
                    MyHtmlElement eTagShopInfo = wb.MyDocument.GetElementById("shop-info");
                    if (eTagShopInfo != null)
                    {
                        IList<MyHtmlElement> lstETagH3 = eTagShopInfo.GetElementsByTagName("h3");
                        if (lstETagH3.Count > 0)
                        {
                            nick = lstETagH3[0].InnerText;
                            return nick;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds a shop id: the value of a hidden sellerUin input, else the shopID attribute of the
        /// first div carrying pageID 0 and page 1, else of the first div carrying only pageID 0. It
        /// returns an empty string on no match or a logged exception.
        /// </summary>
        private string GetWholeShopLinksOfPaiPai()
        {
            try
            {
                List<Bean> lstselectAttr = new List<Bean>();
                Bean b2 = new Bean("name", "sellerUin");
                Bean b3 = new Bean("type", "hidden");
                lstselectAttr.Add(b2);
                lstselectAttr.Add(b3);
                IList<MyHtmlElement> elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "input");
                if (elements != null && elements.Count > 0)
                {
                    return elements[0].GetAttribute("value");
                }

                lstselectAttr = new List<Bean>();
                b2 = new Bean("pageID", "0");
                Bean b4 = new Bean("page", "1");
                lstselectAttr.Add(b2);
                lstselectAttr.Add(b4);
                elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "div");
                if (elements != null && elements.Count > 0)
                {
                    elements[0].GetAttribute("shopID");
                    return elements[0].GetAttribute("shopID");
                }

                lstselectAttr = new List<Bean>();
                b2 = new Bean("pageID", "0");
                lstselectAttr.Add(b2);
                elements = wb.MyDocument.GetChildrenByTagNames(wb.MyDocument.Body, false, lstselectAttr, "div");
                if (elements != null && elements.Count > 0)
                {
                    elements[0].GetAttribute("shopID");
                    return elements[0].GetAttribute("shopID");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the first adminMemberId value from the body HTML. For the text adminMemberId:
        /// "abc", the nick group captures abc. It returns an empty string if no match succeeds or
        /// the body cannot be read.
        /// </summary>
        private string GetWholeShopLinksOfAlibaba()
        {
            try
            {
                Regex reg = new Regex("adminMemberId: \"?(?<nick>[^\"]*)\"?,");
                MatchCollection mc = reg.Matches(wb.MyDocument.Body.InnerHtml);
                foreach (Match m in mc)
                {
                    if (m.Groups["nick"].Success)
                    {
                        return m.Groups["nick"].Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return string.Empty;
        }

        #region IViewBase 成员

        /// <summary>
        /// Identifies this view as the item-listing step for the host that switches steps.
        /// </summary>
        public StepEnum stepEnum
        {
            get { return StepEnum.ListItems; }
        }

        /// <summary>
        /// This step has no running work, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
        }

        #endregion

        /// <summary>
        /// The Tag holds the link URL that cmsWeb_Opening stored. That URL is used both for the
        /// product lookup and as the queued item's name.
        /// </summary>
        private void tsDownloadSelectedPrd_Click(object sender, EventArgs e)
        {
            string productName = DataConvert.ToString(tsDownloadSelectedPrd.Tag);
            ProductInfo productInfo = Presenter.GetPrdInfo(productName, true);
            if (productInfo != null)
            {
                productInfo.Name = productName;
                Presenter.OnDownloadCurrentItem(productInfo);
            }
        }

        /// <summary>
        /// Sets up the browser context menu each time it opens. Back follows the browser history;
        /// the current-page item is enabled only on a product URL; the hovered-link item is shown
        /// only when focus is not in an input element and the last status text resolves to a
        /// product. Errors are logged and the menu still opens.
        /// </summary>
        private void cmsWeb_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                this.返回ToolStripMenuItem.Enabled = wb.CanGoBack;
                tsMenuItemDownloadCurrentPrd.Enabled = IsPrdUrl(wb.Url.ToString());
                // Right-clicking inside an input element hides the link download item, so text
                // fields keep a usable menu.
                bool isText = wb.GetActiveElement() is IHTMLInputElement;
                wb.GetActiveElement();
                //当前链接为商品链接

                if (isText || !IsPrdUrl(currentLinkUrl))
                {
                    tsDownloadSelectedPrd.Enabled = false;
                    tsDownloadSelectedPrd.Visible = false;
                }
                else
                {
                    tsDownloadSelectedPrd.Visible = true;
                    tsDownloadSelectedPrd.Enabled = true;
                    tsDownloadSelectedPrd.Tag = currentLinkUrl;
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Every status change overwrites the stored text, so the value reflects whatever the
        /// browser showed last.
        /// </summary>
        private void wb_StatusTextChange(object sender, StatusTextChangeEventArgs e)
        {
            this.currentLinkUrl = e.text;
        }

        /// <summary>
        /// Enter anywhere on the control that reaches this handler navigates to the address box
        /// text.
        /// </summary>
        private void ChooseItemView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                Navigate();
            }
        }

        /// <summary>
        /// Picking an entry from the address list loads it at once through the validated path.
        /// </summary>
        private void tscmbSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Navigate();
        }

        /// <summary>
        /// Forwards the pay request to the presenter, which then decides the service code.
        /// </summary>
        private void lklbPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Presenter.OnPayByLklb();
        }

        #region IChooseItemView 成员

        /// <summary>
        /// Opens the order page for the service code the presenter supplies.
        /// </summary>
        public void PayByLklb(string serviceCode)
        {
            ToolServer.RenrafenData.OpenOrderServicePage(serviceCode);
        }

        #endregion

        private void btnPay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The service code is the tool code plus "_PAY"; for tool code "ABC" it becomes
            // "ABC_PAY".
            string serviceCode = CommonData.ToolCode+"_PAY";

            ToolServer.RenrafenData.OpenOrderServiceWindow(serviceCode, "抓取商品服务");
        }

        /// <summary>
        /// Opens the product's own link page through the shared data service.
        /// </summary>
        private void lklbService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ToolServer.RenrafenData.OpenLinkToRenrafen();
        }

        #region IChooseItemView 成员


        /// <summary>
        /// Runs the modal wizard and acts on its choice. Types 1 to 4 reuse the batch, category,
        /// whole-shop and import handlers; any other value builds a home or search URL from the
        /// chosen platform and keywords, then opens it and queues product URLs.
        /// </summary>
        public void ShowTipsView()
        {
            TipsView tipsView = new TipsView();
            tipsView.ShowDialog();
            if (tipsView.SantchType == 1)
            {
                // The handlers called here ignore their arguments, so placeholder values are
                // enough.
                tsDownloadBatch_Click(new object(), new EventArgs());
            }
            else if (tipsView.SantchType == 2)
            {
                 按店铺分类抓取ToolStripMenuItem_Click(new object(), new EventArgs());
            }
            else if (tipsView.SantchType == 3)
            {
                tsDownloadWholeShopPrd_Click(new object(), new EventArgs());
            }
            else if (tipsView.SantchType == 4)
            {
                lnkImport_LinkClicked(null, null);
            }
            else
            {
                int selectSysId = tipsView.SelectedSysId;
                string key = tipsView.Keys;
                string url = tipsView.Url;
                // Keywords are URL-encoded as GB2312 for platforms 1, 2 and 7 and as UTF-8 for 9.
                // An unknown platform keeps the URL the wizard returned, and an empty keyword
                // gives the site's home page.
                if (selectSysId == 1)
                {
                    if (string.IsNullOrEmpty(key))
                    {
                        url = "http://www.taobao.com/";
                    }
                    else
                    {
                        url = "http://s.taobao.com/search?q=" + HttpUtility.UrlEncode(key, System.Text.Encoding.GetEncoding("GB2312")) + "&commend=all&ssid=s5-e&search_type=item&sourceId=tb.index";
                    }
                }
                else if (selectSysId == 2)
                {
                    if (string.IsNullOrEmpty(key))
                    {
                        url = "http://www.paipai.com/";
                    }
                    else
                    {
                        url = "http://search1.paipai.com/cgi-bin/comm_search1?KeyWord=" + HttpUtility.UrlEncode(key, System.Text.Encoding.GetEncoding("GB2312")) + "&ac=1";
                    }
                }
                else if (selectSysId == 7)
                {
                    if (string.IsNullOrEmpty(key))
                    {
                        url = "http://www.alibaba.cn/";
                    }
                    else
                    {
                        url = "http://search.china.alibaba.com/selloffer/offer_search.htm?keywords=" + HttpUtility.UrlEncode(key, System.Text.Encoding.GetEncoding("GB2312")) + "&n=y";
                    }
                }
                else if (selectSysId == 9)
                {
                    if (string.IsNullOrEmpty(key))
                        url = "http://www.jd.com/";
                    else url = "http://search.jd.com/Search?keyword=" + HttpUtility.UrlEncode(key, Encoding.GetEncoding("UTF-8")) + "&enc=utf-8";
                }

                if (!string.IsNullOrEmpty(url))
                {
                    string[] urlArray;
                    urlArray = url.Split(new string[] { "http://", "https://" }, StringSplitOptions.RemoveEmptyEntries);
                    if (urlArray == null || urlArray.Length <= 0)
                        return;
                    for (int i = 0; i < urlArray.Length; i++)
                    {
                        url = "http://" + urlArray[i];
                        // Only the first address is loaded in the browser; every address that is a
                        // product URL is queued as its own item, named by its URL.
                        if (i == 0)
                        {
                            tscmbSite.Text = url;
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
        }
        #endregion

        /// <summary>
        /// Opens the settings dialog modally; nothing is read back from it here.
        /// </summary>
        private void tsButtonSet_Click(object sender, EventArgs e)
        {
            SettingView settingView = new SettingView();
            settingView.ShowDialog();
        }

        private void tsDownloadBatch_Click(object sender, EventArgs e)
        {
            // Only the exact string "false" opens the new batch view; any other stored value, such
            // as "False", opens the old one.
            string userOldBatch = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
            if (userOldBatch == "false")
            {
                ShowBatchSnatch(false);
            }
            else
            {
                ShowBatchSnatch(true);
            }
        }

        /// <summary>
        /// Shows the old or new batch dialog. OK sends its links to AddToDataGrid. Cancel with
        /// ChangeBatchType set saves the other choice and reopens the other dialog, so the user's
        /// last choice is also the default next time.
        /// </summary>
        private void ShowBatchSnatch(bool showOld)
        {
            if (showOld)
            {
                BatchSnatchView batchSnatch = new BatchSnatchView();
                DialogResult dr = batchSnatch.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    AddToDataGrid(batchSnatch.LinkInfoList);
                }
                else if (dr == DialogResult.Cancel)
                {
                    if (batchSnatch.ChangeBatchType)
                    {
                        //修改配置信息
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
                        ShowBatchSnatch(false);
                    }
                }
            }
            else
            {
                BatchSnatchView_New batchSnatch = new BatchSnatchView_New();
                DialogResult dr = batchSnatch.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    AddToDataGrid(batchSnatch.LinkInfoList);
                }
                else if (dr == DialogResult.Cancel&&batchSnatch.ChangeBatchType)
                {
                    //修改配置信息
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "true");
                    ShowBatchSnatch(true);
                }
            }
        }

        /// <summary>
        /// 向数据列表加数据
        /// </summary>
        /// <param name="listLinkInfo"></param>
        private void AddToDataGrid(List<LinkInfo> listLinkInfo)
        {
            if (listLinkInfo == null || listLinkInfo.Count <= 0)
                return;
            int invalidCount = 0;
            Dictionary<string, ProductInfo> dicProductInfo = new Dictionary<string, ProductInfo>();
            ProductInfo foundProductInfo = null;
            foreach (LinkInfo l in listLinkInfo)
            {
                if (!string.IsNullOrEmpty(l.LinkUrl) && IsPrdUrl(l.LinkUrl))
                {
                    foundProductInfo = Presenter.GetPrdInfo(l.LinkUrl, false);
                    foundProductInfo.Name = l.LinkName;
                    dicProductInfo[l.LinkUrl] = foundProductInfo;
                }
                else
                {
                    invalidCount++;
                }
            }
            // This runs even when every link was invalid, in which case the presenter receives an
            // empty dictionary.
            Presenter.OnDownLoadPageItems(dicProductInfo);
            if (invalidCount > 0)
            {
                XtraMessageBox.Show("有" + invalidCount + "条商品链接地址不能抓取，已被丢弃。", "提示信息");
            }
        }

        /// <summary>
        /// Pulls a shop by category. The platform and seller nick come from the current page host,
        /// and the nick is URL-decoded. One host is refused with a message. If no nick is found,
        /// GetShopIDForm asks for one, starting on platform 1 when the host was not recognized.
        /// </summary>
        private void 按店铺分类抓取ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int sysId = 0;
            string url = wb.LocationUrl;
            string nick = string.Empty;
            // Both hosts map to platform 1 but use different nick lookups, chosen by the argument
            // 1 or 2.
            if (url.Contains("taobao.com") || url.Contains("tmall.com"))
            {
                if (url.Contains("taobao.com"))
                {
                    nick = GetWholeShopLinksOfTaoBao(1);
                }
                else
                {
                    nick = GetWholeShopLinksOfTaoBao(2);
                }
                sysId = 1; //淘宝
            }
            else if (url.Contains("paipai.com"))
            {
                nick = GetWholeShopLinksOfPaiPai();
                sysId = 2; //拍拍
            }
            else if (url.Contains("alibaba.com"))
            {
                nick = GetWholeShopLinksOfAlibaba();
                sysId = 7; //阿里

                XtraMessageBox.Show("当前不支持抓取阿里巴巴整店商品", "重要提示", MessageBoxButtons.OK);
                return;
            }
            if (!string.IsNullOrEmpty(nick) && sysId > 0)
            {
                nick = HttpUtility.UrlDecode(nick);
                // In the category dialog, OK with at least one category downloads only those
                // categories, Yes downloads the whole shop, and any other result does nothing.
                ShowCategoryView showCategoryView = new ShowCategoryView(nick, sysId, null);
                DialogResult dr = showCategoryView.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    List<long> selectedCategoryList = showCategoryView._selectedCategoryList;
                    if (selectedCategoryList != null && selectedCategoryList.Count > 0)
                    {
                        Presenter.OnDownLoadShopItems(nick, sysId, selectedCategoryList);
                    }
                }
                else if (dr == DialogResult.Yes)
                {
                    Presenter.OnDownLoadShopItems(nick, sysId);
                }
            }
            else
            {
                GetShopIDForm getNickFomr;
                if (sysId != 0)
                {
                    getNickFomr = new GetShopIDForm(sysId, false);
                    getNickFomr.ShowDialog();
                }
                else
                {
                    getNickFomr = new GetShopIDForm(1, false);
                    getNickFomr.ShowDialog();
                }
                // The nick and platform entered in the form replace the detected ones; this nick
                // is not URL-decoded.
                nick = getNickFomr.ShopNick;
                sysId = getNickFomr.SysID;

                if (!string.IsNullOrEmpty(nick) && sysId > 0)
                {
                    ShowCategoryView showCategoryView = new ShowCategoryView(nick, sysId, null);
                    DialogResult dr = showCategoryView.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        List<long> selectedCategoryList = showCategoryView._selectedCategoryList;
                        if (selectedCategoryList != null && selectedCategoryList.Count > 0)
                        {
                            Presenter.OnDownLoadShopItems(nick, sysId, selectedCategoryList);
                        }
                    }
                    else if (dr == DialogResult.Yes)
                    {
                        Presenter.OnDownLoadShopItems(nick, sysId);
                    }
                }
            }
        }

        #region 窗体缩放事件
        /// <summary>
        /// Keeps the bottom bar laid out after a resize. When the auto-scale factor is not 1 the
        /// address box is fixed at 350 wide. The promo checkbox goes 10 px left of the Next button
        /// and the icon 5 px left of the checkbox. With btnNext at X 454, a 144-wide checkbox lands
        /// at 300 and the 15-wide icon at 280.
        /// </summary>
        private void ChooseItemView_SizeChanged(object sender, EventArgs e)
        {
            SizeF size = this.AutoScaleFactor;
            if (size != new SizeF(1.0f, 1.0f))
            {
                tscmbSite.Width = 350;
            }
            ckSnatchPromoPrice.Location = new Point(btnNext.Location.X-ckSnatchPromoPrice.Width-10, ckSnatchPromoPrice.Location.Y);
            pictureBox1.Location = new Point(ckSnatchPromoPrice.Location.X - pictureBox1.Width-5, pictureBox1.Location.Y);
        }
        #endregion

        /// <summary>
        /// The context-menu entry runs the same batch flow as the toolbar entry.
        /// </summary>
        private void tsMenuBatch_Click(object sender, EventArgs e)
        {
            tsDownloadBatch_Click(sender, e);
        }

        /// <summary>
        /// Both wizard entries, in the context menu and the toolbar, open the same modal wizard.
        /// </summary>
        private void tsMenuTips_Click(object sender, EventArgs e)
        {
            ShowTipsView();
        }

        private void tsMenuSnatchByTips_Click(object sender, EventArgs e)
        {
            ShowTipsView();
        }

        /// <summary>
        /// 导出抓取商品的地址
        /// </summary>
        private void lnkExport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dgvSnatchItemList.Rows.Count <= 0)
            {
                XtraMessageBox.Show("没有可导出的商品地址!");
                return;
            }
            List<LinkInfo> lstLinkInfo = new List<LinkInfo>();
            LinkInfo linkInfo = null;
            foreach (DataGridViewRow row in dgvSnatchItemList.Rows)
            {
                linkInfo = new LinkInfo();
                linkInfo.LinkName = DataConvert.ToString(row.Cells["Name"].Value);
                linkInfo.LinkUrl = DataConvert.ToString(row.Cells["Detailurl"].Value);
                lstLinkInfo.Add(linkInfo);
            }
            SaveFileDialog saveFileDlg = new SaveFileDialog();
            saveFileDlg.Filter = "CSV文件(*.csv)|*.csv";
           
            DirectoryInfo di = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
            // Root of the drive that holds the application directory.
            string currDisk = di.Root.FullName; // 当前盘符.
            string fullPath = currDisk + "店铺助手抓取地址";
            if (!Directory.Exists(fullPath))
            {
                Directory.CreateDirectory(fullPath);
            }
            saveFileDlg.InitialDirectory = fullPath;
            saveFileDlg.FileName = fullPath + "\\抓取商品地址" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".csv";

            if (saveFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string fileName = saveFileDlg.FileName;
            if (File.Exists(fileName))
            {
                // Overwriting needs confirmation, and Cancel is the default button, so pressing
                // Enter keeps the existing file.
                DialogResult dgr = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (dgr == DialogResult.Cancel) return;
            }
            try
            {

                Presenter.Export(fileName, lstLinkInfo);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("导出失败!");
                Log.WriteLog("导出抓取地址失败", ex);
                return;
            }
            XtraMessageBox.Show("导出成功!");
        }

        /// <summary>
        /// 导入抓取的商品的地址
        /// </summary>
        private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = "CSV文件(*.csv)|*.csv";
            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string sInputFilePath = openFileDlg.FileName;
            string ErrMsg = string.Empty;
            List<LinkInfo> lstProductInfo = Presenter.Import(sInputFilePath, out ErrMsg);
            if (string.IsNullOrEmpty(ErrMsg))
            {
                AddToDataGrid(lstProductInfo);
            }
            else
            {
                XtraMessageBox.Show(ErrMsg);
            }

        }

        /// <summary>
        /// Context-menu back, with the same guard and logging as the toolbar back button.
        /// </summary>
        private void 返回ToolStripMenuItem_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Opens a fixed help page in the system default browser, not in the embedded one.
        /// </summary>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            string url = "http://www.shophelper.example/Help.aspx?id=3870";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// Adding addresses reuses the batch dialog flow.
        /// </summary>
        private void lnkAdd_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            tsDownloadBatch_Click(sender, e);
        }

        /// <summary>
        /// Shortcut that loads a fixed home page directly, skipping Navigate's checks and the
        /// presenter notice.
        /// </summary>
        private void tsJingdong_Click(object sender, EventArgs e)
        {
            tscmbSite.Text = "http://www.jd.com/";
            wb.Navigate(this.tscmbSite.Text);
        }



    }
}
