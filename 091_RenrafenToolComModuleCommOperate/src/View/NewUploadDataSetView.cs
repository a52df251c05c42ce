/*
 * A wizard page where the user picks a target shop from the Taobao-system shops and reviews the
 * items to upload, editing each item's name and code or deleting rows. ShowView fills the shop
 * list and the item grid from the presenter, then hands the control to the tool's view host. Each
 * grid row keeps its NewUploadSpItem in Tag, and _spItemList holds those same objects. When the
 * user starts the upload, edits are copied from the cells into those items, and the whole list
 * goes back to the presenter. The other buttons only forward to the presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 快速上传的数据设置页面：选择上传的淘宝店铺，检查并修改要上传的商品（名称、商家编码），可以删除商品。
    /// </summary>
    public class NewUploadDataSetView : XtraUserControl, INewUploadDataSetView
    {
        private LabelControl lblShop;
        private ComboBox cbShop;
        private SimpleButton btnAddShop;
        private DataGridView dgvItems;
        private SimpleButton btnDelete;
        private SimpleButton btnBefore;
        private SimpleButton btnNext;
        private SimpleButton btnRestart;
        /// <summary>
        /// Items last read from the presenter. Grid rows point at these same objects through Tag,
        /// and btnNext_Click writes the edited cells into them before sending the list back.
        /// </summary>
        private IList<NewUploadSpItem> _spItemList;

        public NewUploadDataSetView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblShop = new LabelControl();
            this.cbShop = new ComboBox();
            this.btnAddShop = new SimpleButton();
            this.dgvItems = new DataGridView();
            this.btnDelete = new SimpleButton();
            this.btnBefore = new SimpleButton();
            this.btnNext = new SimpleButton();
            this.btnRestart = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();

            this.lblShop.Location = new Point(15, 15);
            this.lblShop.Size = new Size(80, 20);
            this.lblShop.Text = "上传到店铺：";
            this.cbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbShop.Location = new Point(95, 12);
            this.cbShop.Size = new Size(260, 22);
            this.btnAddShop.Location = new Point(365, 11);
            this.btnAddShop.Size = new Size(80, 24);
            this.btnAddShop.Text = "添加店铺";
            this.btnAddShop.Click += new EventHandler(this.btnAddShop_Click);

            this.dgvItems.Location = new Point(15, 45);
            this.dgvItems.Size = new Size(670, 340);
            this.dgvItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemId", HeaderText = "编号", ReadOnly = true, Width = 60 });
            this.dgvItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemName", HeaderText = "商品名称", Width = 420 });
            this.dgvItems.Columns.Add(new DataGridViewTextBoxColumn() { Name = "ItemCode", HeaderText = "商家编码", Width = 160 });

            this.btnDelete.Location = new Point(15, 395);
            this.btnDelete.Size = new Size(100, 26);
            this.btnDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDelete.Text = "删除所选商品";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);

            this.btnBefore.Location = new Point(425, 395);
            this.btnBefore.Size = new Size(80, 26);
            this.btnBefore.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBefore.Text = "上一步";
            this.btnBefore.Click += new EventHandler(this.btnBefore_Click);

            this.btnNext.Location = new Point(515, 395);
            this.btnNext.Size = new Size(80, 26);
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Text = "开始上传";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            this.btnRestart.Location = new Point(605, 395);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            this.Controls.Add(this.lblShop);
            this.Controls.Add(this.cbShop);
            this.Controls.Add(this.btnAddShop);
            this.Controls.Add(this.dgvItems);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnBefore);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnRestart);
            this.Name = "NewUploadDataSetView";
            this.Size = new Size(700, 435);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);
        }

        #region INewUploadDataSetView 成员

        public INewUploadDataSetPresenter DataSetPresenter { get; set; }

        /// <summary>
        /// 绑定淘宝店铺和要上传的商品，并在工具中显示
        /// </summary>
        public void ShowView()
        {
            BindShops();
            BindItems();
            // If the tool code resolves to no tool view, the page is bound but never displayed.
            ToolViewBase toolView = ToolInfo.GetToolView(this.DataSetPresenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void BindShops()
        {
            this.cbShop.Items.Clear();
            IList<BeanWithImg> shops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { (int)SysEnumSnatch.Taobao });
            if (shops != null)
            {
                foreach (BeanWithImg shop in shops)
                {
                    this.cbShop.Items.Add(shop);
                }
            }
            if (this.cbShop.Items.Count > 0)
            {
                // Selects the last shop in the list. With no shops nothing is selected, and
                // btnNext_Click then refuses to continue.
                this.cbShop.SelectedIndex = this.cbShop.Items.Count - 1;
            }
        }

        private void BindItems()
        {
            this.dgvItems.Rows.Clear();
            // A null list from the presenter becomes an empty one, so this loop and the count
            // check in btnNext_Click never see null.
            _spItemList = this.DataSetPresenter.GetSpItemList() ?? new List<NewUploadSpItem>();
            foreach (NewUploadSpItem item in _spItemList)
            {
                int index = this.dgvItems.Rows.Add(item.Id, item.Name, item.Code);
                // The item in Tag lets delete and save map a row back to its item without relying
                // on row position.
                this.dgvItems.Rows[index].Tag = item;
            }
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            if (this.DataSetPresenter.AddNewShop((int)SysEnumSnatch.Taobao))
            {
                // The list is rebound only when the presenter reports that a shop was added; the
                // rebind then selects the last shop.
                BindShops();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvItems.SelectedRows.Count == 0)
            {
                return;
            }
            if (XtraMessageBox.Show("确定删除所选的商品吗？", "提示信息", MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // Each selected row is deleted through the presenter by item Id. The grid is not
            // edited here; it is rebuilt from a fresh GetSpItemList afterwards, so it shows
            // whatever the presenter's list now holds.
            foreach (DataGridViewRow row in this.dgvItems.SelectedRows)
            {
                NewUploadSpItem item = row.Tag as NewUploadSpItem;
                if (item != null)
                {
                    this.DataSetPresenter.DeleteItem(item.Id);
                }
            }
            BindItems();
        }

        private void btnBefore_Click(object sender, EventArgs e)
        {
            this.DataSetPresenter.OnBeforeStep();
        }

        /// <summary>
        /// 保存修改过的名称和编码，然后开始上传到所选店铺
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            BeanWithImg shop = this.cbShop.SelectedItem as BeanWithImg;
            if (shop == null)
            {
                XtraMessageBox.Show("请选择上传的店铺", "提示信息");
                return;
            }
            // This checks the bound list rather than the grid rows; both come from the same
            // GetSpItemList call.
            if (_spItemList == null || _spItemList.Count == 0)
            {
                XtraMessageBox.Show("没有要上传的商品", "提示信息");
                return;
            }
            foreach (DataGridViewRow row in this.dgvItems.Rows)
            {
                NewUploadSpItem item = row.Tag as NewUploadSpItem;
                if (item != null)
                {
                    // Cells are read by column name and trimmed, so " A01 " is saved as "A01".
                    item.Name = DataConvert.ToString(row.Cells["ItemName"].Value).Trim();
                    item.Code = DataConvert.ToString(row.Cells["ItemCode"].Value).Trim();
                    // Every item receives the same shop id, converted from the selected shop's
                    // Value.
                    item.Shopid = DataConvert.ToInt(shop.Value);
                }
            }
            // The order matters: the edited list goes to the presenter first, then the chosen shop
            // is stored in the user config under the upper-cased tool code, and only then does
            // OnNext start the next step.
            this.DataSetPresenter.UpdateSpItemList(_spItemList);
            ToolServer.ConfigData.SetUserConfig("AppConfig", this.DataSetPresenter.ToolCode.ToUpper(), "ShopId", shop.Value);
            this.DataSetPresenter.OnNext(DataConvert.ToInt(shop.Value));
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.DataSetPresenter.OnRestart();
        }
    }
}
