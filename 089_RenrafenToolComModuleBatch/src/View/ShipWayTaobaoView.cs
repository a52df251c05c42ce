/*
 * Implements a modal dialog for batch-changing who bears shipping costs on listed items, acting as
 * a passive view. The presenter fills it through InitView and RrefreshList and toggles its fields
 * through the SetVisible methods. Each button, combo change and link click reads the current
 * control values and hands them to ShipWayTaobaoPresenter. The grid's DataSource is the shared
 * state: every action takes the item list back from it and passes it to the presenter.
 * ShipWayTaobaoPresenter must be assigned before InitView, because binding the combos already
 * raises events that call it.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;


namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 修改运费承担视图
    /// </summary>
    internal class ShipWayTaobaoView : DevExpress.XtraEditors.XtraForm, IShipWayTaobaoView
    {
        #region 自动生成字段
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private System.Windows.Forms.DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.PanelControl palShipWay;
        private System.Windows.Forms.LinkLabel lblHelp;
        private System.Windows.Forms.ComboBox cbxShipMb;
        private DevExpress.XtraEditors.LabelControl myLabel2;
        private DevExpress.XtraEditors.TextEdit txtEMS;
        private DevExpress.XtraEditors.TextEdit txtFast;
        private DevExpress.XtraEditors.LabelControl lb_EMS;
        private DevExpress.XtraEditors.LabelControl lb_Fast;
        private DevExpress.XtraEditors.TextEdit txtSlow;
        private DevExpress.XtraEditors.LabelControl lb_Slow;
        private System.Windows.Forms.ComboBox cbxShipWay;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn currentValue;
        private DataGridViewTextBoxColumn editedValue;
        private DataGridViewTextBoxColumn itemId;
        #endregion

        /// <summary>
        /// 清理资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
            this.palShipWay = new DevExpress.XtraEditors.PanelControl();
            this.lblHelp = new System.Windows.Forms.LinkLabel();
            this.cbxShipMb = new System.Windows.Forms.ComboBox();
            this.myLabel2 = new DevExpress.XtraEditors.LabelControl();
            this.txtEMS = new DevExpress.XtraEditors.TextEdit();
            this.txtFast = new DevExpress.XtraEditors.TextEdit();
            this.lb_EMS = new DevExpress.XtraEditors.LabelControl();
            this.lb_Fast = new DevExpress.XtraEditors.LabelControl();
            this.txtSlow = new DevExpress.XtraEditors.TextEdit();
            this.lb_Slow = new DevExpress.XtraEditors.LabelControl();
            this.cbxShipWay = new System.Windows.Forms.ComboBox();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palShipWay)).BeginInit();
            this.palShipWay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSlow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 3;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(15, 151);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemName,
            this.currentValue,
            this.editedValue,
            this.itemId});
            this.dgvItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(595, 130);
            this.dgvItems.TabIndex = 0;
            // 
            // itemName
            // 
            this.itemName.DataPropertyName = "itemName";
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // currentValue
            // 
            this.currentValue.DataPropertyName = "currentValue";
            this.currentValue.HeaderText = "当前值";
            this.currentValue.Name = "currentValue";
            this.currentValue.ReadOnly = true;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            // 
            // itemId
            // 
            this.itemId.DataPropertyName = "itemId";
            this.itemId.HeaderText = "商品编号";
            this.itemId.Name = "itemId";
            this.itemId.ReadOnly = true;
            this.itemId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(1, 170);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Location = new System.Drawing.Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.Size = new System.Drawing.Size(605, 244);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEdit});
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.palShipWay);
            this.tabPageEdit.Controls.Add(this.txtEMS);
            this.tabPageEdit.Controls.Add(this.txtFast);
            this.tabPageEdit.Controls.Add(this.lb_EMS);
            this.tabPageEdit.Controls.Add(this.lb_Fast);
            this.tabPageEdit.Controls.Add(this.txtSlow);
            this.tabPageEdit.Controls.Add(this.lb_Slow);
            this.tabPageEdit.Controls.Add(this.cbxShipWay);
            this.tabPageEdit.Controls.Add(this.myLabel1);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(596, 212);
            this.tabPageEdit.Text = "运费承担";
            // 
            // palShipWay
            // 
            this.palShipWay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.palShipWay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palShipWay.Controls.Add(this.lblHelp);
            this.palShipWay.Controls.Add(this.cbxShipMb);
            this.palShipWay.Controls.Add(this.myLabel2);
            this.palShipWay.Location = new System.Drawing.Point(3, 36);
            this.palShipWay.Name = "palShipWay";
            this.palShipWay.Size = new System.Drawing.Size(563, 98);
            this.palShipWay.TabIndex = 17;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(236, 14);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(97, 14);
            this.lblHelp.TabIndex = 2;
            this.lblHelp.TabStop = true;
            this.lblHelp.Text = "找不到运费模板?";
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHelp_LinkClicked);
            // 
            // cbxShipMb
            // 
            this.cbxShipMb.DisplayMember = "enumitemname";
            this.cbxShipMb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxShipMb.FormattingEnabled = true;
            this.cbxShipMb.Location = new System.Drawing.Point(83, 11);
            this.cbxShipMb.Name = "cbxShipMb";
            this.cbxShipMb.Size = new System.Drawing.Size(141, 20);
            this.cbxShipMb.TabIndex = 1;
            this.cbxShipMb.ValueMember = "value";
            // 
            // myLabel2
            // 
            this.myLabel2.Location = new System.Drawing.Point(13, 14);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(48, 14);
            this.myLabel2.TabIndex = 0;
            this.myLabel2.Text = "运费模板";
            // 
            // txtEMS
            // 
            this.txtEMS.Location = new System.Drawing.Point(307, 49);
            this.txtEMS.Name = "txtEMS";
            this.txtEMS.Size = new System.Drawing.Size(36, 21);
            this.txtEMS.TabIndex = 16;
            // 
            // txtFast
            // 
            this.txtFast.Location = new System.Drawing.Point(199, 49);
            this.txtFast.Name = "txtFast";
            this.txtFast.Size = new System.Drawing.Size(36, 21);
            this.txtFast.TabIndex = 15;
            // 
            // lb_EMS
            // 
            this.lb_EMS.Location = new System.Drawing.Point(268, 52);
            this.lb_EMS.Name = "lb_EMS";
            this.lb_EMS.Size = new System.Drawing.Size(23, 14);
            this.lb_EMS.TabIndex = 14;
            this.lb_EMS.Text = "EMS";
            // 
            // lb_Fast
            // 
            this.lb_Fast.Location = new System.Drawing.Point(155, 52);
            this.lb_Fast.Name = "lb_Fast";
            this.lb_Fast.Size = new System.Drawing.Size(24, 14);
            this.lb_Fast.TabIndex = 13;
            this.lb_Fast.Text = "快递";
            // 
            // txtSlow
            // 
            this.txtSlow.Location = new System.Drawing.Point(98, 49);
            this.txtSlow.Name = "txtSlow";
            this.txtSlow.Size = new System.Drawing.Size(36, 21);
            this.txtSlow.TabIndex = 12;
            // 
            // lb_Slow
            // 
            this.lb_Slow.Location = new System.Drawing.Point(50, 52);
            this.lb_Slow.Name = "lb_Slow";
            this.lb_Slow.Size = new System.Drawing.Size(24, 14);
            this.lb_Slow.TabIndex = 11;
            this.lb_Slow.Text = "平邮";
            // 
            // cbxShipWay
            // 
            this.cbxShipWay.DisplayMember = "enumitemname";
            this.cbxShipWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxShipWay.FormattingEnabled = true;
            this.cbxShipWay.Location = new System.Drawing.Point(86, 10);
            this.cbxShipWay.Name = "cbxShipWay";
            this.cbxShipWay.Size = new System.Drawing.Size(121, 20);
            this.cbxShipWay.TabIndex = 10;
            this.cbxShipWay.ValueMember = "value";
            this.cbxShipWay.SelectedIndexChanged += new System.EventHandler(this.cbxShipWay_SelectedTabIndexChanged);
            // 
            // myLabel1
            // 
            this.myLabel1.Location = new System.Drawing.Point(18, 13);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(48, 14);
            this.myLabel1.TabIndex = 9;
            this.myLabel1.Text = "运费承担";
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 199);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // ShipWayTaobaoView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipWayTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品运费承担";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palShipWay)).EndInit();
            this.palShipWay.ResumeLayout(false);
            this.palShipWay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEMS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSlow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 修改运费承担，预览发送视图逻辑
        /// </summary>
        public IShipWayTaobaoPresenter ShipWayTaobaoPresenter { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ShipWayTaobaoView()
        {
            // Creates every control and wires the event handlers, so the controls exist before
            // InitView or any other method touches them.
            InitializeComponent();
        }

        /// <summary>
        /// 初始化修改运费承担视图
        /// </summary>
        /// <param name="promptMsg">输入框上面Label筛选条件关键字</param>
        /// <param name="listShipWay">运费承担方式数据</param>
        /// <param name="listShipTpl">运费模板 淘宝运费模板数据</param>
        public void InitView(string promptMsg, IList<Sys_sysEnumItem> listShipWay, IList<Sys_shopShip> listShipTpl)
        {
            this.Icon = ToolServer.ToolBoxIcon;

            this.lblNumsMessage.Text = promptMsg;

            // 运费承担初始化绑定
            this.cbxShipWay.DataSource = new List<Sys_sysEnumItem>();
            // Assigning an empty list first means a repeat call with the same list instance still
            // rebinds. The designer's DisplayMember and ValueMember are then replaced with the
            // entity's Name and Value.
            this.cbxShipWay.DataSource = listShipWay;
            this.cbxShipWay.DisplayMember = "Name";
            this.cbxShipWay.ValueMember = "Value";
            // Selecting index 0 raises SelectedIndexChanged, which calls the presenter's
            // OnShipWayChange with the first option's text. A null or empty list leaves the combo
            // with no selection.
            if (listShipWay != null && listShipWay.Count > 0)
            {
                this.cbxShipWay.SelectedIndex = 0;
            }

            //快递模板名称较长时下拉框不能完全显示，按最长名称调整下拉宽度
            // 运费模板初始化绑定
            int maxWidth = 0;
            // listShipTpl must not be null here, because the loop enumerates it directly. Null
            // entries and blank names are skipped.
            foreach (Sys_shopShip eshop in listShipTpl)
            {
                if (eshop != null && !string.IsNullOrEmpty(eshop.Name))
                {
                    // Measures the trimmed template name in pixels with Tahoma 9 against the
                    // combo's window, keeping the widest. For example, names measuring 85.3 and
                    // 120.7 leave maxWidth at the converted 120.7.
                    Graphics g = Graphics.FromHwnd(cbxShipMb.Handle);
                    Font f = new System.Drawing.Font("Tahoma", 9);
                    SizeF ss = g.MeasureString(eshop.Name.Trim(), f);
                    if (DataConvert.ToInt(ss.Width) > maxWidth)
                        maxWidth = DataConvert.ToInt(ss.Width);
                }
            }
            // Falls back to 60 pixels when no template has a non-empty name, including when the
            // list is empty.
            if (maxWidth <= 0)
            {
                maxWidth = 60;
            }

            // This only widens the opened drop-down list, so long template names are readable
            // without resizing the closed box.
            this.cbxShipMb.DropDownWidth = maxWidth;

            this.cbxShipMb.DataSource = new List<Sys_shopShip>();

            this.cbxShipMb.DataSource = listShipTpl;
            this.cbxShipMb.DisplayMember = "Name";
            // With ValueMember set to Id, SelectedValue is the template's Id. Preview sends it as
            // an int and save sends it as a string.
            this.cbxShipMb.ValueMember = "Id";

            if (listShipTpl != null && listShipTpl.Count > 0)
            {
                this.cbxShipMb.SelectedIndex = 0;
            }

            // Blocks until the dialog closes, so InitView does not return while the user is
            // editing.
            this.ShowDialog();
        }

        /// <summary>
        /// 刷新数据列表
        /// </summary>
        /// <param name="list">数据列表，有相应的编辑标识</param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // A null or empty list leaves the grid showing whatever it already had.
            if (list == null || list.Count <= 0) return;
            this.dgvItems.DataSource = new List<BatchItemViewEntity>();

            this.dgvItems.DataSource = list;
            this.dgvItems.Columns["EditState"].Visible = false;
            this.dgvItems.Columns["itemId"].Visible = false;
            this.dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 展示视图的错误信息
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        public void ShowError(string errorMsg)
        {
            // Preview and save pass an empty string here to clear a previous error before calling
            // the presenter.
            this.lblError.Text = errorMsg;
        }

        /// <summary>
        /// 运费承担下拉框设置默认值
        /// </summary>
        public void SetCobShipWayValue()
        {
            // Fires the change handler only if the index actually changes, and throws if the combo
            // has no items.
            this.cbxShipWay.SelectedIndex = 0;
        }

        /// <summary>
        /// 买家承担运费选项时，运费设置是否显示
        /// </summary>
        /// <param name="isVisible">true显示/false隐藏</param>
        public void SetVisibleForBuyer(bool isVisible)
        {
            // The six controls for the fee amounts are shown or hidden together.
            this.lb_Slow.Visible = isVisible;
            this.txtSlow.Visible = isVisible;
            this.lb_Fast.Visible = isVisible;
            this.txtFast.Visible = isVisible;
            this.lb_EMS.Visible = isVisible;
            this.txtEMS.Visible = isVisible;
        }

        /// <summary>
        /// 买家承担运费选项时，运费模板设置是否显示
        /// </summary>
        /// <param name="isVisible">true显示/false隐藏</param>
        public void SetVisibleForShipTpl(bool isVisible)
        {
            // The panel holds the template combo, its label and the help link, so all three toggle
            // at once.
            this.palShipWay.Visible = isVisible;
        }

        /// <summary>
        /// 关闭修改运费承担视图
        /// </summary>
        public void CloseView()
        {
            // Because the form runs under ShowDialog, closing it also lets InitView return.
            this.Close();
        }

        /// <summary>
        /// 显示通用的消息对话框
        /// </summary>
        /// <param name="msg">消息内容</param>
        public void ShowMsgBox(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 显示请求确认的对话框
        /// </summary>
        /// <param name="msg">消息内容</param>
        /// <returns>选择结果，OK表示确认，Cancel表示取消</returns>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // Returns OK or Cancel, matching the two buttons offered.
            return DevExpress.XtraEditors.XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 修改运费承担点击预览按钮触发方法
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);

            // The list is the one last bound by RrefreshList. The cast yields null if nothing
            // compatible was bound.
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Preview sends the display text of the shipping option rather than its value. Fee
            // fields go through TransToHalfChar so full-width digits reach the presenter as ASCII.
            this.ShipWayTaobaoPresenter.OnBtnPreviewClick(list, this.cbxShipWay.Text, TransToHalfChar(this.txtSlow.Text), TransToHalfChar(this.txtFast.Text), TransToHalfChar(this.txtEMS.Text), DataConvert.ToInt(this.cbxShipMb.SelectedValue));
        }

        /// <summary>
        /// 修改运费承担点击重来按钮触发方法
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            this.ShipWayTaobaoPresenter.OnBtnResetClick(list);
        }

        /// <summary>
        /// 修改运费承担点击保存按钮触发方法
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);

            IList<BatchItemViewEntity> list = this.dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Save sends the shipping option both as its value and as its converted text, plus the
            // template Id and its unconverted display name.
            this.ShipWayTaobaoPresenter.OnBtnSaveClick(list,
                                                      DataConvert.ToString(this.cbxShipWay.SelectedValue),
                                                      TransToHalfChar(this.cbxShipWay.Text),
                                                      TransToHalfChar(this.txtSlow.Text),
                                                      TransToHalfChar(this.txtFast.Text),
                                                      TransToHalfChar(this.txtEMS.Text),
                                                      DataConvert.ToString(this.cbxShipMb.SelectedValue),
                                                      this.cbxShipMb.Text);
        }

        /// <summary>
        /// 修改运费承担点击取消按钮触发方法
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel carries DialogResult.Cancel and is the form's CancelButton, so Esc or a
            // click closes the modal dialog after this presenter call.
            this.ShipWayTaobaoPresenter.OnBtnCancelClick();
        }

        /// <summary>
        /// 修改运费承担改变承担方式触发方法
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">EventArgs</param>
        private void cbxShipWay_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // Passes the visible option text, so the presenter's logic depends on the bound Name
            // values.
            this.ShipWayTaobaoPresenter.OnShipWayChange(this.cbxShipWay.Text);
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards the "can't find template" link click with no arguments.
            this.ShipWayTaobaoPresenter.OnLinkBtnHelpClick();
        }

        /// <summary>
        /// 全角字符转换半角
        /// </summary>
        /// <param name="str">待转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        private string TransToHalfChar(string str)
        {
            // Maps the full-width digits ０ to ９ and the full-width period to ASCII; for example
            // "１２．５" becomes "12.5". Every other character is left unchanged, and a null input
            // throws.
            str = str.Replace('０', '0');
            str = str.Replace('１', '1');
            str = str.Replace('２', '2');
            str = str.Replace('３', '3');
            str = str.Replace('４', '4');
            str = str.Replace('５', '5');
            str = str.Replace('６', '6');
            str = str.Replace('７', '7');
            str = str.Replace('８', '8');
            str = str.Replace('９', '9');
            str = str.Replace('．', '.');

            return str;
        }

    }
}
