/*
 * Runs a modal WinForms dialog for batch-editing who bears shipping cost on a list of items, and
 * hands all decisions to the presenter. InitView binds the shipping-way and template combo boxes,
 * widens the template drop-down to fit its names, then blocks in ShowDialog. While the dialog is
 * open, the presenter drives the grid, error label and field visibility through the public
 * methods. Button and combo events read the grid's bound list and the inputs, convert full-width
 * digits to ASCII, and pass them back to the presenter. ShipWayPaipaiPresenter must be assigned
 * before InitView, because binding and selection already fire handlers that call it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Passive view: it holds no batch state of its own beyond what is bound to the controls and
    /// grid.
    /// </summary>
    internal class ShipWayPaipaiView : DevExpress.XtraEditors.XtraForm, IShipWayPaipaiView, IViewBase
    {
        public ShipWayPaipaiView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every event handler dereferences this without a null check, so it must be set before any
        /// control event can fire.
        /// </summary>
        public IShipWayPaipaiPresenter ShipWayPaipaiPresenter { get; set; }

        /// <summary>
        /// 组件初始化
        /// </summary>
        /// <param name="listShipWay"></param>
        public void InitView(string promptMsg, IList<Sys_sysEnumItem> listShipWay, IList<Sys_shopShip> listShipTpl)
        {
            this.Icon = ToolServer.ToolBoxIcon;
            lblNumsMessage.Text = promptMsg;
            // Binding an empty list first clears any earlier binding, so the real list is bound
            // afresh. With a non-empty list, the selection change can raise SelectedIndexChanged
            // and reach the presenter.
            cbxShipWay.DataSource = new List<Sys_sysEnumItem>();
            cbxShipWay.DataSource = listShipWay;
            // These replace the "enumitemname"/"value" members set in InitializeComponent.
            // Shipping ways show Name and carry Value.
            cbxShipWay.DisplayMember = "Name";
            cbxShipWay.ValueMember = "Value";
            if (listShipWay != null && listShipWay.Count > 0)
                cbxShipWay.SelectedIndex = 0;

            //动态计算下拉框宽度
            int maxNameWidth = 0;
            // Measures each non-blank, trimmed template name in Tahoma 9 and keeps the widest
            // width after DataConvert.ToInt. For example, widths of 80 and 132 leave 132.
            foreach (var shipTpl in listShipTpl)
            {
                if (shipTpl == null || string.IsNullOrEmpty(shipTpl.Name))
                    continue;

                Graphics g = Graphics.FromHwnd(cbxShipMb.Handle);
                var font = new Font("Tahoma", 9);
                var sizNameWidth = g.MeasureString(shipTpl.Name.Trim(), font);
                if (DataConvert.ToInt(sizNameWidth.Width) > maxNameWidth)
                    maxNameWidth = DataConvert.ToInt(sizNameWidth.Width);
            }

            // When there are no usable names, the drop-down falls back to 60 pixels.
            if (maxNameWidth <= 0)
                maxNameWidth = 60;

            // Only the opened list is widened; the closed box keeps its designer width of 141.
            cbxShipMb.DropDownWidth = maxNameWidth;
            cbxShipMb.DataSource = new List<Sys_shopShip>();
            cbxShipMb.DataSource = listShipTpl;
            cbxShipMb.DisplayMember = "Name";
            // Templates carry Id as value, which preview reads as an int and save reads as a
            // string.
            cbxShipMb.ValueMember = "Id";
            if (listShipTpl != null && listShipTpl.Count > 0)
                cbxShipMb.SelectedIndex = 0;

            // Blocks until the form closes, through CloseView, the Cancel button or Escape, so
            // InitView returns only after the dialog ends.
            this.ShowDialog();
        }

        /// <summary>
        /// 刷新预览列表
        /// </summary>
        /// <param name="list"></param>
        public void RrefreshList(IList<BatchItemViewEntity> list)
        {
            // A null or empty list leaves whatever the grid already shows.
            if (list == null || list.Count <= 0)
                return;

            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = list;
            // Columns are looked up by name after auto-generation from BatchItemViewEntity
            // properties, so these names must match bound properties or designer columns.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 显示错误消息
        /// </summary>
        /// <param name="errorMsg"></param>
        public void ShowError(string errorMsg)
        {
            lblError.Text = errorMsg;
        }

        /// <summary>
        /// 设置物流方式combox选中第一个值
        /// </summary>
        public void SetCobShipWayValue()
        {
            // When the index actually changes, SelectedIndexChanged fires and the presenter's
            // OnShipWayChange runs again.
            cbxShipWay.SelectedIndex = 0;
        }

        /// <summary>
        /// 设置买家运费成本文本框是否显示
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetVisibleForBuyer(bool isVisible)
        {
            // The three cost label/input pairs are always shown or hidden together.
            lb_Slow.Visible = isVisible;
            txtSlow.Visible = isVisible;
            lb_Fast.Visible = isVisible;
            txtFast.Visible = isVisible;
            lb_EMS.Visible = isVisible;
            txtEMS.Visible = isVisible;
        }

        /// <summary>
        /// 设置物流模板是否显示
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetVisibleForShipTpl(bool isVisible)
        {
            // The panel holds the template combo and the help link, so both toggle as one.
            palShipWay.Visible = isVisible;
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        public void CloseView()
        {
            // Closing the modal form ends the ShowDialog call inside InitView.
            this.Close();
        }

        /// <summary>
        /// 消息提示显示
        /// </summary>
        /// <param name="msg"></param>
        public void ShowMsgBox(string msg)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(msg);
        }

        /// <summary>
        /// 消息提示显示
        /// </summary>
        /// <param name="msg"></param>
        public DialogResult ShowBesureMsgBox(string msg)
        {
            // Returns OK or Cancel so the presenter can abandon the batch change.
            return DevExpress.XtraEditors.XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 预览按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clears any earlier error before the presenter validates again.
            this.ShowError(string.Empty);
            // Null until RrefreshList has bound a list, since the grid starts unbound.
            var list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Preview sends the shipping way's display text and the template Id as an int. Save
            // instead sends values and texts as strings.
            ShipWayPaipaiPresenter.OnBtnPreviewClick(list, TransToHalfChar(cbxShipWay.Text), TransToHalfChar(txtSlow.Text), TransToHalfChar(txtFast.Text), TransToHalfChar(txtEMS.Text), DataConvert.ToInt(cbxShipMb.SelectedValue));
        }

        /// <summary>
        /// 重来按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            var list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            ShipWayPaipaiPresenter.OnBtnResetClick(list);
        }

        /// <summary>
        /// 保存按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.ShowError(string.Empty);
            IList<BatchItemViewEntity> list = dgvItems.DataSource as IList<BatchItemViewEntity>;
            // Save passes both SelectedValue and display text for the shipping way and the
            // template, so the presenter gets code and label together.
            ShipWayPaipaiPresenter.OnBtnSaveClick(list, DataConvert.ToString(cbxShipWay.SelectedValue), cbxShipWay.Text, TransToHalfChar(txtSlow.Text), TransToHalfChar(txtFast.Text), TransToHalfChar(txtEMS.Text), DataConvert.ToString(cbxShipMb.SelectedValue), cbxShipMb.Text);
        }

        /// <summary>
        /// 取消按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also has DialogResult.Cancel and is the form's CancelButton, so the click
            // closes the modal dialog even if the presenter does nothing.
            ShipWayPaipaiPresenter.OnBtnCancelClick();
        }

        /// <summary>
        /// 物流方式切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxShipWay_SelectedTabIndexChanged(object sender, EventArgs e)
        {
            // Wired to SelectedIndexChanged in InitializeComponent. It sends the display text, not
            // the value.
            ShipWayPaipaiPresenter.OnShipWayChange(cbxShipWay.Text);
        }

        private void lblHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShipWayPaipaiPresenter.OnLinkBtnHelpClick();
        }

        /// <summary>
        /// 将全角数字、小数点转换为半角
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string TransToHalfChar(string str)
        {
            // Maps full-width digits and the full-width period to ASCII, so "１２．５" becomes "12.5".
            // All other characters pass through unchanged.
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

        #region 组件设计器
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-held components only for explicit disposal; the controls
            // themselves are disposed through the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            // ShipWayPaipaiView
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
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShipWayPaipaiView";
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

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private DataGridView dgvItems;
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
    }
}
