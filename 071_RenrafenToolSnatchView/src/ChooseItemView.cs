/*
 * Lets the user collect product page URLs before snatching. URLs come from the address box, the
 * tips dialog, the old or new batch dialog, or a CSV import, and each is handed to the presenter.
 * The presenter sends the waiting list back through BindGridView, which may be called from another
 * thread. The last bound list is kept in _waitDownLoadList for row deletion and for Next, which
 * refuses an empty list. The choice of batch dialog is remembered in the user setting
 * "UseOldBatch".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Snatch.Common;
using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.Tool.Snatch.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Snatch.View
{
    /// <summary>
    /// 选择要抓取的商品：输入商品页面地址后添加到待抓取列表，可删除，下一步开始抓取
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        /// <summary>
        /// Starts as an empty list so Next can check Count before the first bind.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();
        private LabelControl lblUrl;
        private ComboBox cmbUrl;
        private SimpleButton btnAdd;
        private DataGridView grdItems;
        private SimpleButton btnNext;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        public IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 显示视图：地址框列出访问过的地址
        /// </summary>
        public void ShowControl(string[] urls, bool isShowSnatchShop)
        {
            // Cleared on every show so repeated calls do not pile up entries; null and empty URLs
            // are skipped.
            this.cmbUrl.Items.Clear();
            if (urls != null)
            {
                foreach (string url in urls)
                {
                    if (!string.IsNullOrEmpty(url))
                    {
                        this.cmbUrl.Items.Add(url);
                    }
                }
            }
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 显示视图（带回待下载商品）
        /// </summary>
        public void ShowControl(string[] urls, IList<Sp_waitDownloadItem> waitDownLoadItemList, bool isShowSnatchShop)
        {
            ShowControl(urls, isShowSnatchShop);
            BindGridView(waitDownLoadItemList);
        }

        /// <summary>
        /// 显示抓取提示窗口：批量抓取（1）、导入抓取地址（4）各自进行，选中的商品地址填入地址框。
        /// 按店铺分类（2）、整店（3）和关键字搜索在本工具中没有对应的处理，不做任何事。
        /// </summary>
        public void ShowTipsView()
        {
            using (TipsView tips = new TipsView())
            {
                tips.ShowDialog();
                if (tips.SantchType == 1)
                {
                    // The handler ignores its arguments, so placeholder objects are passed.
                    this.tsDownloadBatch_Click(new object(), new EventArgs());
                }
                else if (tips.SantchType == 4)
                {
                    // The handler ignores its arguments, so null is passed.
                    this.lnkImport_LinkClicked(null, null);
                }
                else if (!string.IsNullOrEmpty(tips.Url))
                {
                    this.cmbUrl.Text = tips.Url;
                }
            }
        }

        private void tsDownloadBatch_Click(object sender, EventArgs e)
        {
            string userOldBatch = ToolServer.ConfigData.GetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
            // Any stored value other than exactly "false" selects the old dialog.
            ShowBatchSnatch(userOldBatch != "false");
        }

        /// <summary>
        /// Switching dialogs saves the new choice and then calls this method again with the other
        /// dialog. For example, the link in the old dialog stores "false" and opens the new one.
        /// The switching ends only when a dialog closes with OK or a plain Cancel.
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
                else if (dr == DialogResult.Cancel && batchSnatch.ChangeBatchType)
                {
                    //修改配置信息
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "false");
                    ShowBatchSnatch(false);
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
                else if (dr == DialogResult.Cancel && batchSnatch.ChangeBatchType)
                {
                    //修改配置信息
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Snatch", "UseOldBatch", "true");
                    ShowBatchSnatch(true);
                }
            }
        }

        /// <summary>
        /// 向待抓取列表加商品链接：能抓取的交给呈现器，其余丢弃并提示条数
        /// </summary>
        private void AddToDataGrid(List<LinkInfo> listLinkInfo)
        {
            // A null or empty list returns silently: the presenter is not called and no message is
            // shown.
            if (listLinkInfo == null || listLinkInfo.Count <= 0)
                return;
            int invalidCount = 0;
            Dictionary<string, ProductInfo> dicProductInfo = new Dictionary<string, ProductInfo>();
            foreach (LinkInfo l in listLinkInfo)
            {
                // An empty URL counts as invalid without asking the presenter. A null from
                // GetPrdInfo also means the link cannot be snatched.
                ProductInfo foundProductInfo = string.IsNullOrEmpty(l.LinkUrl) ? null : Presenter.GetPrdInfo(l.LinkUrl, false);
                if (foundProductInfo != null)
                {
                    // The name typed in the batch dialog or import replaces whatever name the
                    // presenter found.
                    foundProductInfo.Name = l.LinkName;
                    // Keyed by URL, so a repeated URL keeps only its last entry, while invalid
                    // links are counted once per line.
                    dicProductInfo[l.LinkUrl] = foundProductInfo;
                }
                else
                {
                    invalidCount++;
                }
            }
            // Called even when every link was invalid, in which case the dictionary is empty.
            Presenter.OnDownLoadPageItems(dicProductInfo);
            if (invalidCount > 0)
            {
                XtraMessageBox.Show("有" + invalidCount + "条商品链接地址不能抓取，已被丢弃。", "提示信息");
            }
        }

        /// <summary>
        /// 导入抓取的商品的地址
        /// </summary>
        private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            // Only CSV files can be picked; cancelling the dialog adds nothing.
            openFileDlg.Filter = "CSV文件(*.csv)|*.csv";
            if (openFileDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string errMsg = string.Empty;
            List<LinkInfo> lstProductInfo = Presenter.Import(openFileDlg.FileName, out errMsg);
            // A non-empty message means nothing is added, and only the message is shown.
            if (string.IsNullOrEmpty(errMsg))
            {
                AddToDataGrid(lstProductInfo);
            }
            else
            {
                XtraMessageBox.Show(errMsg);
            }
        }

        /// <summary>
        /// 绑定待下载商品（呈现器可能在其他线程调用）
        /// </summary>
        public void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the bind, and the return keeps the
                // body from running a second time off the UI thread.
                this.Invoke(new Action<IList<Sp_waitDownloadItem>>(BindGridView), waitDownLoadList);
                return;
            }
            // Null becomes an empty list, so Next shows its prompt instead of throwing.
            _waitDownLoadList = waitDownLoadList ?? new List<Sp_waitDownloadItem>();
            this.grdItems.Rows.Clear();
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                // Values follow the column order: onlineKey, name, detailUrl, then the link text
                // of the delete column.
                this.grdItems.Rows.Add(item.Onlinekey, item.Name, item.Detailurl, "删除");
            }
        }

        /// <summary>
        /// 拉卡拉卡付款
        /// </summary>
        public void PayByLklb(string serviceCode)
        {
            ToolServer.RenrafenData.OpenOrderServicePage(serviceCode);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string url = this.cmbUrl.Text.Trim();
            if (string.IsNullOrEmpty(url))
            {
                XtraMessageBox.Show("请输入商品页面地址", "提示信息");
                return;
            }
            // The typed URL is also used as the item name for the single download.
            Presenter.OnNavigateNewUrl(url);
            Presenter.OnDownloadCurrentItem(new LinkInfo() { LinkUrl = url, LinkName = url });
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex >= 0 ignores header clicks, and only the delete link column acts; the key
            // is read from that row's onlineKey cell.
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "delete")
            {
                Presenter.DeleteWaitDownLoad(Convert.ToString(this.grdItems.Rows[e.RowIndex].Cells["onlineKey"].Value));
                BindGridView(_waitDownLoadList);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // Uses the last bound list, not the grid rows, to decide whether there is anything to
            // snatch.
            if (_waitDownLoadList.Count <= 0)
            {
                XtraMessageBox.Show("请先添加要抓取的商品", "提示信息");
                return;
            }
            Presenter.OnNextStep(_waitDownLoadList);
        }

        /// <summary>
        /// The grid is read-only and has no new row, so its rows come only from BindGridView.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUrl = new LabelControl();
            this.cmbUrl = new ComboBox();
            this.btnAdd = new SimpleButton();
            this.grdItems = new DataGridView();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.lblUrl.Location = new Point(10, 12);
            this.lblUrl.Size = new Size(90, 22);
            this.lblUrl.Text = "商品页面地址：";

            this.cmbUrl.Location = new Point(100, 10);
            this.cmbUrl.Size = new Size(500, 22);
            this.cmbUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.btnAdd.Location = new Point(610, 8);
            this.btnAdd.Size = new Size(80, 26);
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);

            this.grdItems.Location = new Point(10, 42);
            this.grdItems.Size = new Size(680, 353);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "onlineKey", HeaderText = "商品编号", Width = 110 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "商品名称", Width = 250 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "detailUrl", HeaderText = "地址", Width = 260 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "delete", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.btnNext.Location = new Point(600, 405);
            this.btnNext.Size = new Size(90, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.cmbUrl);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
