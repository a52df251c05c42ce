/*
 * A DevExpress user control that shows configured shops in a grid and passes user actions on to an
 * IShopSetPresenter. The presenter calls DisplayShops to fill the grid, and each row's Tag stores
 * that shop's id. When the user clicks a link cell or the add button, the handlers read the id
 * back from the Tag and call the presenter. Presenter must be assigned before any click, because
 * every handler calls it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.ViewEntity;
using System.Drawing.Imaging;

namespace Renrafen.ToolBox.View
{
    partial class ShopSetView : XtraUserControl, IShopSetView, IViewBase
    {
        #region 控件声明
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnAddNewShop;
        private Controls.RenrafenDataGridViewWithCheckBox dgvShop;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
        private DataGridViewImageColumn sysImg;
        private DataGridViewTextBoxColumn sysId;
        private DataGridViewTextBoxColumn shopName;
        private DataGridViewTextBoxColumn shopAccount;
        private DataGridViewTextBoxColumn stateInfo;
        private DataGridViewTextBoxColumn viewEdit;
        private DataGridViewTextBoxColumn colRefresh;
        private DataGridViewTextBoxColumn delCol;
        #endregion

        private IShopSetPresenter presenter;

        private System.ComponentModel.IContainer components = null;

        public ShopSetView()
        {
            InitializeComponent();  
        }

        /// <summary>
        /// 设置Presenter
        /// </summary>
        public IShopSetPresenter Presenter
        {
            get { return presenter; }
            set { presenter = value; }
        }

        /// <summary>
        /// 展示网店列表
        /// </summary>
        /// <param name="listShop"></param>
        public void DisplayShops(IList<ShopViewEntity> listShop)
        {
            // Clearing first makes each call replace the whole list, and a null or empty list
            // leaves the grid empty.
            dgvShop.Rows.Clear();
            if (listShop == null || listShop.Count <= 0)
                return;
            int doc = 0;
            DataGridViewRow row = null;
            for (int i = 0; i < listShop.Count; i++)
            {
                // Rows.Add() returns the new row's index; on a cleared grid the first pass gets 0,
                // the next 1, and so on.
                doc = dgvShop.Rows.Add();
                row = dgvShop.Rows[doc];
                // The click handler converts this Tag to an int and passes it to the presenter, so
                // it must stay the shop id.
                row.Tag = listShop[i].ShopId;
                row.Cells["sysImg"].Value = listShop[i].SysImg;
                row.Cells["sysId"].Value = listShop[i].SysName;
                row.Cells["shopAccount"].Value = listShop[i].Acount;
                row.Cells["shopName"].Value = listShop[i].ShopName;
                row.Cells["stateInfo"].Value = listShop[i].StateInfo;
                // These link texts are only for display; clicks are routed by column name, not by
                // cell text.
                row.Cells["viewEdit"].Value = "查看/修改";
                row.Cells["colRefresh"].Value = "刷新";
                row.Cells["delCol"].Value = "删除";
            }
        }

        /// <summary>
        /// 网店授权信息单元格内容点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShop_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means the header row or row-header area was clicked, where there is
            // no shop Tag to read.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (dgvShop.Columns[e.ColumnIndex].Name == "viewEdit")//点击查看/修改
            {
                int docShopId = DataConvert.ToInt(dgvShop.Rows[e.RowIndex].Tag);//当前点击的行的网店ID
                Presenter.OnViewShop(docShopId);

            }
            else if (dgvShop.Columns[e.ColumnIndex].Name == "delCol")//点击删除
            {
                // Cancel is the default button, so pressing Enter does not delete; only an
                // explicit OK reaches the presenter.
                DialogResult dr = XtraMessageBox.Show("您确定要删除选中网店吗?", "删除网店提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.OK)
                {
                    int docShopId = DataConvert.ToInt(dgvShop.Rows[e.RowIndex].Tag);
                    Presenter.OnDelShop(docShopId);
                }

            }
            else if (dgvShop.Columns[e.ColumnIndex].Name == "colRefresh")//点击刷新
            {
                // As with delete, the refresh runs only after the user confirms with OK.
                DialogResult dr = XtraMessageBox.Show("刷新操作将把您网店上的自定义分类、运费模板、图片空间分类等基础数据刷新至本地。" + Environment.NewLine + " 您确定现在就刷新吗?", "刷新网店基础数据提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.OK)
                {
                    int docShopId = DataConvert.ToInt(dgvShop.Rows[e.RowIndex].Tag);
                    Presenter.OnRefreshShop(docShopId);
                }
            }
        }

        /// <summary>
        /// 绑定新增网店授权按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNewShop_Click(object sender, EventArgs e)
        {
            Presenter.AddNewShop();
        }

        /// <summary>
        /// 设置btnAddNewShop位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitContainer1_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the button 15 px right of the label's end; with the label at 40 and 288 wide,
            // the button's Left becomes 343.
            btnAddNewShop.Left = label1.Left + label1.Width + 15;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 55 px top panel holding the icon, label and add button, with the grid
        /// filling the panel below. Column Name values set here must match the strings used in
        /// DisplayShops and the click handler.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle viewEditStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle refreshStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle delStyle = new DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnAddNewShop = new DevExpress.XtraEditors.SimpleButton();
            this.dgvShop = new Controls.RenrafenDataGridViewWithCheckBox();
            this.sysImg = new DataGridViewImageColumn();
            this.sysId = new DataGridViewTextBoxColumn();
            this.shopName = new DataGridViewTextBoxColumn();
            this.shopAccount = new DataGridViewTextBoxColumn();
            this.stateInfo = new DataGridViewTextBoxColumn();
            this.viewEdit = new DataGridViewTextBoxColumn();
            this.colRefresh = new DataGridViewTextBoxColumn();
            this.delCol = new DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShop)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pictureBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddNewShop);
            this.splitContainer1.Panel1.SizeChanged += new System.EventHandler(this.splitContainer1_Panel1_SizeChanged);
            this.splitContainer1.Panel2.Controls.Add(this.dgvShop);
            this.splitContainer1.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.SplitterDistance = 55;
            this.splitContainer1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.EditValue = Renrafen.ToolBox.Business.Properties.Resources.亮灯提示;
            this.pictureBox1.Location = new System.Drawing.Point(12, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureBox1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureBox1.Properties.ShowMenu = false;
            this.pictureBox1.Size = new System.Drawing.Size(22, 19);
            this.pictureBox1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "配置网店后，才能使用在工具箱中的工具管理您的网店";
            // 
            // btnAddNewShop
            // 
            this.btnAddNewShop.Location = new System.Drawing.Point(356, 12);
            this.btnAddNewShop.Name = "btnAddNewShop";
            this.btnAddNewShop.Size = new System.Drawing.Size(87, 34);
            this.btnAddNewShop.TabIndex = 1;
            this.btnAddNewShop.Text = "配置新网店";
            this.btnAddNewShop.Click += new System.EventHandler(this.btnAddNewShop_Click);
            // 
            // dgvShop
            // 
            this.dgvShop.AllowUserToAddRows = false;
            this.dgvShop.AllowUserToDeleteRows = false;
            alternatingRowStyle.BackColor = System.Drawing.SystemColors.Info;
            this.dgvShop.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvShop.BackgroundColor = System.Drawing.Color.White;
            this.dgvShop.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvShop.CheckBoxColumnVisible = true;
            this.dgvShop.CheckedChangedWithRowSelected = true;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvShop.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvShop.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShop.Columns.AddRange(new DataGridViewColumn[] {
            this.sysImg,
            this.sysId,
            this.shopName,
            this.shopAccount,
            this.stateInfo,
            this.viewEdit,
            this.colRefresh,
            this.delCol});
            this.dgvShop.DispalyTotalInfo = true;
            this.dgvShop.Dock = DockStyle.Fill;
            this.dgvShop.Location = new System.Drawing.Point(0, 0);
            this.dgvShop.Name = "dgvShop";
            this.dgvShop.ReadOnly = true;
            this.dgvShop.RowHeadersWidth = 65;
            this.dgvShop.RowTemplate.Height = 18;
            this.dgvShop.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvShop.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvShop.Size = new System.Drawing.Size(950, 541);
            this.dgvShop.TabIndex = 0;
            this.dgvShop.CellContentClick += new DataGridViewCellEventHandler(this.dgvShop_CellContentClick);
            // 
            // sysImg
            // 
            this.sysImg.HeaderText = "";
            this.sysImg.Name = "sysImg";
            this.sysImg.ReadOnly = true;
            this.sysImg.Width = 30;
            // 
            // sysId
            // 
            this.sysId.HeaderText = "所属平台";
            this.sysId.Name = "sysId";
            this.sysId.ReadOnly = true;
            this.sysId.Width = 80;
            // 
            // shopName
            // 
            this.shopName.HeaderText = "网店名称";
            this.shopName.Name = "shopName";
            this.shopName.ReadOnly = true;
            this.shopName.Width = 150;
            // 
            // shopAccount
            // 
            this.shopAccount.HeaderText = "网店账号";
            this.shopAccount.Name = "shopAccount";
            this.shopAccount.ReadOnly = true;
            // 
            // stateInfo
            // 
            this.stateInfo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.stateInfo.HeaderText = "状态信息";
            this.stateInfo.Name = "stateInfo";
            this.stateInfo.ReadOnly = true;
            // 
            // viewEdit
            // 
            viewEditStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            viewEditStyle.SelectionForeColor = System.Drawing.Color.White;
            this.viewEdit.DefaultCellStyle = viewEditStyle;
            this.viewEdit.HeaderText = "";
            this.viewEdit.Name = "viewEdit";
            this.viewEdit.ReadOnly = true;
            this.viewEdit.Width = 80;
            // 
            // colRefresh
            // 
            refreshStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            refreshStyle.SelectionForeColor = System.Drawing.Color.White;
            this.colRefresh.DefaultCellStyle = refreshStyle;
            this.colRefresh.HeaderText = "";
            this.colRefresh.Name = "colRefresh";
            this.colRefresh.ReadOnly = true;
            this.colRefresh.Width = 50;
            // 
            // delCol
            // 
            delStyle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            delStyle.SelectionForeColor = System.Drawing.Color.White;
            this.delCol.DefaultCellStyle = delStyle;
            this.delCol.HeaderText = "";
            this.delCol.Name = "delCol";
            this.delCol.ReadOnly = true;
            this.delCol.Width = 50;
            // 
            // ShopSetView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ShopSetView";
            this.Size = new System.Drawing.Size(950, 600);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShop)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
