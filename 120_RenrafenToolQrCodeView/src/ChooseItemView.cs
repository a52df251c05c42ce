/*
 * Lets the user browse pages in an embedded browser and collect items waiting to be fetched, then
 * hands that list to the next step. Every action is turned into a call on Presenter: recognising
 * item links, adding the current page or all item links on a page, deleting, importing and
 * exporting link files, fetching a whole shop, and moving on. _waitDownLoadList is the only state,
 * and it is read by the grid, delete, export and next-step handlers. The grid changes only through
 * BindGridView. ShowControl fills the address list, sets shop-fetch visibility and shows the
 * control in the tool window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QrCode.Common;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 选择商品：在浏览器中打开商品或店铺页面，把商品加入待抓取列表
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        private ComboBox cboUrl;
        private SimpleButton btnGo;
        private SimpleButton btnBack;
        private MyWebBrowser wbBrowser;
        private LabelControl lblTips;
        private SimpleButton btnAddCurrent;
        private SimpleButton btnAddPage;
        private TextBox txtShopNick;
        private SimpleButton btnShop;
        private DataGridView dgvWaitItems;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colUrl;
        private SimpleButton btnDelete;
        private SimpleButton btnImport;
        private SimpleButton btnExport;
        private SimpleButton btnNext;

        /// <summary>
        /// Holds the list last passed to BindGridView, never null because BindGridView substitutes
        /// an empty list; grid rows carry its items in their Tag.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();

        public ChooseItemView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cboUrl = new ComboBox();
            this.btnGo = new SimpleButton();
            this.btnBack = new SimpleButton();
            this.wbBrowser = new MyWebBrowser();
            this.lblTips = new LabelControl();
            this.btnAddCurrent = new SimpleButton();
            this.btnAddPage = new SimpleButton();
            this.txtShopNick = new TextBox();
            this.btnShop = new SimpleButton();
            this.dgvWaitItems = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colUrl = new DataGridViewTextBoxColumn();
            this.btnDelete = new SimpleButton();
            this.btnImport = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.btnBack.Location = new Point(12, 8);
            this.btnBack.Size = new Size(50, 24);
            this.btnBack.Text = "后退";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);

            this.cboUrl.Location = new Point(68, 9);
            this.cboUrl.Size = new Size(600, 22);
            this.cboUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboUrl.KeyDown += new KeyEventHandler(this.cboUrl_KeyDown);

            this.btnGo.Location = new Point(676, 8);
            this.btnGo.Size = new Size(72, 24);
            this.btnGo.Text = "转到";
            this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);

            this.wbBrowser.Location = new Point(12, 38);
            this.wbBrowser.Size = new Size(736, 250);
            this.wbBrowser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.wbBrowser.DocumentComplete += new csExWB.DocumentCompleteEventHandler(this.wbBrowser_DocumentComplete);

            this.lblTips.Location = new Point(12, 294);
            this.lblTips.Size = new Size(736, 20);
            this.lblTips.Text = "提示：打开商品页面后点击“添加当前商品”，打开店铺或搜索页面后点击“添加本页商品”。";
            this.lblTips.Visible = false;

            this.btnAddCurrent.Location = new Point(12, 318);
            this.btnAddCurrent.Size = new Size(100, 26);
            this.btnAddCurrent.Text = "添加当前商品";
            this.btnAddCurrent.Click += new EventHandler(this.btnAddCurrent_Click);

            this.btnAddPage.Location = new Point(118, 318);
            this.btnAddPage.Size = new Size(100, 26);
            this.btnAddPage.Text = "添加本页商品";
            this.btnAddPage.Click += new EventHandler(this.btnAddPage_Click);

            this.txtShopNick.Location = new Point(470, 320);
            this.txtShopNick.Size = new Size(170, 22);
            this.txtShopNick.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            this.btnShop.Location = new Point(648, 318);
            this.btnShop.Size = new Size(100, 26);
            this.btnShop.Text = "抓取整店商品";
            this.btnShop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnShop.Click += new EventHandler(this.btnShop_Click);

            this.colName.Name = "colName";
            this.colName.HeaderText = "商品名称";
            this.colName.Width = 330;
            this.colUrl.Name = "colUrl";
            this.colUrl.HeaderText = "商品地址";
            this.colUrl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.dgvWaitItems.Location = new Point(12, 350);
            this.dgvWaitItems.Size = new Size(736, 150);
            this.dgvWaitItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvWaitItems.AllowUserToAddRows = false;
            this.dgvWaitItems.AllowUserToDeleteRows = false;
            this.dgvWaitItems.ReadOnly = true;
            this.dgvWaitItems.RowHeadersVisible = false;
            this.dgvWaitItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvWaitItems.Columns.AddRange(new DataGridViewColumn[] { this.colName, this.colUrl });

            this.btnDelete.Location = new Point(12, 508);
            this.btnDelete.Size = new Size(80, 26);
            this.btnDelete.Text = "删除";
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnImport.Location = new Point(98, 508);
            this.btnImport.Size = new Size(80, 26);
            this.btnImport.Text = "导入链接";
            this.btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            this.btnExport.Location = new Point(184, 508);
            this.btnExport.Size = new Size(80, 26);
            this.btnExport.Text = "导出链接";
            this.btnExport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.btnNext.Location = new Point(668, 508);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Text = "下一步";
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.cboUrl);
            this.Controls.Add(this.btnGo);
            this.Controls.Add(this.wbBrowser);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.btnAddCurrent);
            this.Controls.Add(this.btnAddPage);
            this.Controls.Add(this.txtShopNick);
            this.Controls.Add(this.btnShop);
            this.Controls.Add(this.dgvWaitItems);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(760, 546);
            this.ResumeLayout(false);
        }

        #region IChooseItemView 成员

        /// <summary>
        /// Must be set before any handler runs, since the handlers call it without checking for
        /// null.
        /// </summary>
        public IChooseItemPresenter Presenter { get; set; }

        public void ShowControl(string[] urls, bool isShowSnatchShop)
        {
            // This overload starts with an empty waiting list.
            ShowControl(urls, new List<Sp_waitDownloadItem>(), isShowSnatchShop);
        }

        public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop)
        {
            // The items are cleared first, so repeated calls replace the address history rather
            // than append to it.
            this.cboUrl.Items.Clear();
            if (urls != null)
            {
                this.cboUrl.Items.AddRange(urls);
            }
            this.txtShopNick.Visible = isShowSnatchShop;
            this.btnShop.Visible = isShowSnatchShop;
            BindGridView(waitDownLoadItemList);

            // The control is shown through the tool view looked up by CommonData.ToolCode; if none
            // is found, the control is filled but not displayed.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            // A null argument becomes an empty list, so the Count checks in export and next step
            // always have a list to read.
            _waitDownLoadList = waitDownLoadList ?? new List<Sp_waitDownloadItem>();
            this.dgvWaitItems.Rows.Clear();
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                // The item is kept in the row's Tag so that delete can read its Onlinekey from the
                // selected rows.
                int index = this.dgvWaitItems.Rows.Add(item.Name, item.Detailurl);
                this.dgvWaitItems.Rows[index].Tag = item;
            }
        }

        public void ShowTipsView()
        {
            this.lblTips.Visible = true;
        }

        public void PayByLklb(string serviceCode)
        {
            ToolServer.RenrafenData.OpenOrderServicePage(serviceCode);
        }

        #endregion

        private void Navigate(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            url = url.Trim();
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                url = "http://" + url;
            }
            this.wbBrowser.Navigate(url);
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            Navigate(this.cboUrl.Text);
        }

        private void cboUrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                Navigate(this.cboUrl.Text);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Going back is attempted only when the browser has history.
            if (this.wbBrowser.CanGoBack)
            {
                this.wbBrowser.GoBack();
            }
        }

        private void wbBrowser_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            // Reads the browser's current location, so the address box shows where the browser
            // ended up; the box is updated before the presenter is told.
            string url = this.wbBrowser.LocationUrl;
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            this.cboUrl.Text = url;
            // Presenter errors are logged and swallowed, so a failing handler never propagates out
            // of the browser's completion event.
            try
            {
                Presenter.OnNavigateNewUrl(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void btnAddCurrent_Click(object sender, EventArgs e)
        {
            LinkInfo linkInfo = new LinkInfo();
            linkInfo.LinkUrl = this.wbBrowser.LocationUrl;
            linkInfo.LinkName = this.wbBrowser.DocumentTitle;
            // An empty page title falls back to the URL, so the added item always has a name.
            if (string.IsNullOrEmpty(linkInfo.LinkName))
            {
                linkInfo.LinkName = linkInfo.LinkUrl;
            }
            Presenter.OnDownloadCurrentItem(linkInfo);
        }

        /// <summary>
        /// 当前页面上所有商品链接（按商品编号去重）
        /// </summary>
        private void btnAddPage_Click(object sender, EventArgs e)
        {
            Dictionary<string, ProductInfo> dic = new Dictionary<string, ProductInfo>();
            MyHtmlDocument document = this.wbBrowser.MyDocument;
            if (document != null && document.Links != null)
            {
                foreach (MyHtmlElement link in document.Links)
                {
                    string href = link.GetAttribute("href");
                    if (string.IsNullOrEmpty(href))
                    {
                        continue;
                    }
                    ProductInfo product = Presenter.GetPrdInfo(href, false);
                    // Links the presenter does not recognise as items, or that have an empty
                    // ItemCode, are skipped. The first link seen for a code wins, so if an image
                    // link comes before a title link for the same item, the name is taken from the
                    // image link's text.
                    if (product == null || string.IsNullOrEmpty(product.ItemCode) || dic.ContainsKey(product.ItemCode))
                    {
                        continue;
                    }
                    string name = link.InnerText;
                    // The trimmed link text becomes the item name; links with only an image inside
                    // give an empty name.
                    product.Name = string.IsNullOrEmpty(name) ? string.Empty : name.Trim();
                    dic[product.ItemCode] = product;
                }
            }
            // When no item link is found, a message is shown and the presenter is not called.
            if (dic.Count <= 0)
            {
                XtraMessageBox.Show("当前页面上没有找到商品。", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnDownLoadPageItems(dic);
        }

        private void btnShop_Click(object sender, EventArgs e)
        {
            string nick = this.txtShopNick.Text.Trim();
            // Blank or whitespace-only input stops here with a message.
            if (string.IsNullOrEmpty(nick))
            {
                XtraMessageBox.Show("请输入淘宝店铺的掌柜昵称。", "抓取商品提示", MessageBoxButtons.OK);
                return;
            }
            // The platform is always Taobao; the remaining arguments are fixed for this button.
            Presenter.OnDownLoadShopItems(nick, (int)SysEnumSnatch.Taobao, false, null, string.Empty);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<string> keys = new List<string>();
            // Keys are collected first and deleted afterwards, so the presenter is never called
            // while the selected rows are being enumerated.
            foreach (DataGridViewRow row in this.dgvWaitItems.SelectedRows)
            {
                Sp_waitDownloadItem item = row.Tag as Sp_waitDownloadItem;
                if (item != null)
                {
                    keys.Add(item.Onlinekey);
                }
            }
            foreach (string key in keys)
            {
                Presenter.DeleteWaitDownLoad(key);
            }
            // Rebuilds the grid from _waitDownLoadList, so a row disappears only if its item is
            // gone from that list or from a list the presenter has since bound.
            BindGridView(_waitDownLoadList);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "商品链接文件|*.csv;*.txt";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string errorMsg;
                List<LinkInfo> linkInfoList = Presenter.Import(dialog.FileName, out errorMsg);
                // Any error message aborts the whole import, even if some links were read.
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    XtraMessageBox.Show(errorMsg, "导入提示", MessageBoxButtons.OK);
                    return;
                }
                if (linkInfoList == null)
                {
                    return;
                }
                foreach (LinkInfo linkInfo in linkInfoList)
                {
                    // Only links the presenter recognises as items are added, each one through the
                    // same call as adding the current page.
                    if (Presenter.GetPrdInfo(linkInfo.LinkUrl, false) != null)
                    {
                        Presenter.OnDownloadCurrentItem(linkInfo);
                    }
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty list shows a message and opens no save dialog.
            if (_waitDownLoadList.Count <= 0)
            {
                XtraMessageBox.Show("没有可以导出的商品。", "导出提示", MessageBoxButtons.OK);
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "商品链接文件|*.csv";
                dialog.FileName = "商品链接.csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                List<LinkInfo> linkInfoList = new List<LinkInfo>();
                // Exports the bound list rather than the grid rows, in list order, as name and URL
                // pairs.
                foreach (Sp_waitDownloadItem item in _waitDownLoadList)
                {
                    LinkInfo linkInfo = new LinkInfo();
                    linkInfo.LinkName = item.Name;
                    linkInfo.LinkUrl = item.Detailurl;
                    linkInfoList.Add(linkInfo);
                }
                Presenter.Export(dialog.FileName, linkInfoList);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The next step needs at least one item, and it receives the whole list.
            if (_waitDownLoadList.Count <= 0)
            {
                XtraMessageBox.Show("请先添加要生成二维码的商品。", "提示", MessageBoxButtons.OK);
                return;
            }
            Presenter.OnNextStep(_waitDownLoadList);
        }
    }
}
