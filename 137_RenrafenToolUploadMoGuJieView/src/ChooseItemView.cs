// Per-tool copy of 143 ChooseItemView (QuaveZa), with the Mogujie names.
using Renrafen.Tool.ComModule.CommOperate.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.UploadMoGuJie.Common;
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.UploadMoGuJie.View
{
    /// <summary>
    /// 选择商品：整店抓取或输入商品地址，列出待下载的商品
    /// </summary>
    public class ChooseItemView : XtraUserControl, IChooseItemView
    {
        /// <summary>
        /// This holds what the grid shows and what btnNext_Click passes on, so it must match the
        /// last list given to BindGridView. It is never null.
        /// </summary>
        private IList<Sp_waitDownloadItem> _waitDownLoadList = new List<Sp_waitDownloadItem>();
        private SimpleButton btnShop;
        private MemoEdit txtUrls;
        private SimpleButton btnAddUrls;
        private DataGridView grdItems;
        private LabelControl lblCount;
        private SimpleButton btnNext;

        public ChooseItemView()
        {
            InitializeComponent();
        }

        public IChooseItemPresenter Presenter { get; set; }

        public void ShowView()
        {
            // The view is shown inside the tool frame found through CommonData.ToolCode. If no
            // frame is found, nothing is displayed.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// The grid is rebuilt from scratch on each call. The cell order matches the columns
        /// created in InitializeComponent: onlineKey, name, sys, url, and the delete link text. A
        /// null list shows an empty grid with a count of 0.
        /// </summary>
        public void BindGridView(IList<Sp_waitDownloadItem> waitDownLoadList)
        {
            _waitDownLoadList = waitDownLoadList ?? new List<Sp_waitDownloadItem>();
            this.grdItems.Rows.Clear();
            foreach (Sp_waitDownloadItem item in _waitDownLoadList)
            {
                this.grdItems.Rows.Add(item.Onlinekey, item.Name, GetSysName(item.Sysid), item.Detailurl, "删除");
            }
            this.lblCount.Text = "待下载商品：" + _waitDownLoadList.Count + "个";
        }

        /// <summary>
        /// Taobao and Alibaba get display names. Any other id is shown as its number, so an id of 5
        /// appears as "5".
        /// </summary>
        private static string GetSysName(int sysId)
        {
            switch (sysId)
            {
                case (int)SystemType.Taobao:
                    return "淘宝";
                case (int)SystemType.Alibaba:
                    return "阿里巴巴";
            }
            return sysId.ToString();
        }

        private void btnShop_Click(object sender, EventArgs e)
        {
            // The form is disposed after use. Only a non-empty ShopNick starts a download, so
            // closing the form without picking a shop does nothing. The SysID read back from the
            // form is passed on, not the Taobao value it was opened with.
            using (GetShopIDForm form = new GetShopIDForm((int)SystemType.Taobao, true))
            {
                form.ShowDialog(this);
                if (!string.IsNullOrEmpty(form.ShopNick))
                {
                    Presenter.OnDownLoadShopItems(form.ShopNick, form.SysID, false);
                }
            }
        }

        private void btnAddUrls_Click(object sender, EventArgs e)
        {
            // The presenter returns the lines it could not accept. Those lines stay in the box for
            // correction and are listed in a message; when nothing is returned, the box is
            // cleared.
            IList<string> unknownUrls = Presenter.OnAddItemUrls(this.txtUrls.Lines);
            if (unknownUrls != null && unknownUrls.Count > 0)
            {
                this.txtUrls.Lines = new List<string>(unknownUrls).ToArray();
                XtraMessageBox.Show("以下地址不是淘宝或阿里巴巴的商品地址：" + Environment.NewLine + string.Join(Environment.NewLine, unknownUrls), "提示信息");
            }
            else
            {
                this.txtUrls.Text = string.Empty;
            }
        }

        private void grdItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. Only clicks in the delete column act, and the row is
            // identified by its onlineKey cell value rather than its position.
            if (e.RowIndex >= 0 && this.grdItems.Columns[e.ColumnIndex].Name == "delete")
            {
                Presenter.DeleteWaitDownLoad(Convert.ToString(this.grdItems.Rows[e.RowIndex].Cells["onlineKey"].Value));
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // An empty list stops here, so the presenter is never asked to continue with zero
            // items.
            if (_waitDownLoadList.Count <= 0)
            {
                XtraMessageBox.Show("请先选择要搬家的商品", "提示信息");
                return;
            }
            Presenter.OnNextStep(_waitDownLoadList);
        }

        private void InitializeComponent()
        {
            this.btnShop = new SimpleButton();
            this.txtUrls = new MemoEdit();
            this.btnAddUrls = new SimpleButton();
            this.grdItems = new DataGridView();
            this.lblCount = new LabelControl();
            this.btnNext = new SimpleButton();
            this.SuspendLayout();

            this.btnShop.Location = new Point(10, 10);
            this.btnShop.Size = new Size(110, 26);
            this.btnShop.Text = "抓取整店商品";
            this.btnShop.Click += new EventHandler(this.btnShop_Click);

            this.txtUrls.Location = new Point(10, 45);
            this.txtUrls.Size = new Size(560, 60);

            this.btnAddUrls.Location = new Point(580, 45);
            this.btnAddUrls.Size = new Size(110, 26);
            this.btnAddUrls.Text = "添加商品地址";
            this.btnAddUrls.Click += new EventHandler(this.btnAddUrls_Click);

            this.grdItems.Location = new Point(10, 115);
            this.grdItems.Size = new Size(680, 280);
            this.grdItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "onlineKey", HeaderText = "商品编号", Width = 110 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "name", HeaderText = "商品", Width = 260 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "sys", HeaderText = "来源", Width = 70 });
            this.grdItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "url", HeaderText = "地址", Width = 170 });
            this.grdItems.Columns.Add(new DataGridViewLinkColumn() { Name = "delete", HeaderText = "操作", Width = 50 });
            this.grdItems.CellContentClick += new DataGridViewCellEventHandler(this.grdItems_CellContentClick);

            this.lblCount.Location = new Point(10, 405);
            this.lblCount.Size = new Size(200, 20);
            this.lblCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.btnNext.Location = new Point(610, 405);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.Controls.Add(this.btnShop);
            this.Controls.Add(this.txtUrls);
            this.Controls.Add(this.btnAddUrls);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnNext);
            this.Name = "ChooseItemView";
            this.Size = new Size(700, 440);
            this.ResumeLayout(false);
        }
    }
}
