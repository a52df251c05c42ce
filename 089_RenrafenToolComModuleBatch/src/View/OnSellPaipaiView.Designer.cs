namespace Renrafen.Tool.ComModule.Batch.View
{
    internal partial class OnSellPaipaiView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lb_msg = new DevExpress.XtraEditors.LabelControl();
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
            this.lblFaBu = new DevExpress.XtraEditors.LabelControl();
            this.cbxTime = new System.Windows.Forms.ComboBox();
            this.txtTime = new DevExpress.XtraEditors.TextEdit();
            this.chkWhen = new DevExpress.XtraEditors.CheckEdit();
            this.cbxOnSell = new System.Windows.Forms.ComboBox();
            this.lblDay = new DevExpress.XtraEditors.LabelControl();
            this.rdoExpression = new System.Windows.Forms.RadioButton();
            this.chkTime = new DevExpress.XtraEditors.CheckEdit();
            this.cbxMin = new System.Windows.Forms.ComboBox();
            this.dtPickerDate = new System.Windows.Forms.DateTimePicker();
            this.cbxHour = new System.Windows.Forms.ComboBox();
            this.txtDay = new DevExpress.XtraEditors.TextEdit();
            this.rdoNewDate = new System.Windows.Forms.RadioButton();
            this.cbxOperSign = new System.Windows.Forms.ComboBox();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWhen.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lb_msg
            // 
            this.lb_msg.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lb_msg.Appearance.Options.UseForeColor = true;
            this.lb_msg.Location = new System.Drawing.Point(156, 23);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(168, 14);
            this.lb_msg.TabIndex = 30;
            this.lb_msg.Text = "拍拍线上商品暂不支持定时上架";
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
            this.tabPageEdit.Controls.Add(this.lb_msg);
            this.tabPageEdit.Controls.Add(this.lblFaBu);
            this.tabPageEdit.Controls.Add(this.cbxTime);
            this.tabPageEdit.Controls.Add(this.txtTime);
            this.tabPageEdit.Controls.Add(this.chkWhen);
            this.tabPageEdit.Controls.Add(this.cbxOnSell);
            this.tabPageEdit.Controls.Add(this.lblDay);
            this.tabPageEdit.Controls.Add(this.rdoExpression);
            this.tabPageEdit.Controls.Add(this.chkTime);
            this.tabPageEdit.Controls.Add(this.cbxMin);
            this.tabPageEdit.Controls.Add(this.dtPickerDate);
            this.tabPageEdit.Controls.Add(this.cbxHour);
            this.tabPageEdit.Controls.Add(this.txtDay);
            this.tabPageEdit.Controls.Add(this.rdoNewDate);
            this.tabPageEdit.Controls.Add(this.cbxOperSign);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(596, 212);
            this.tabPageEdit.Text = "上架时间";
            // 
            // lblFaBu
            // 
            this.lblFaBu.Location = new System.Drawing.Point(444, 83);
            this.lblFaBu.Name = "lblFaBu";
            this.lblFaBu.Size = new System.Drawing.Size(48, 14);
            this.lblFaBu.TabIndex = 29;
            this.lblFaBu.Text = "逐个发布";
            // 
            // cbxTime
            // 
            this.cbxTime.DisplayMember = "enumitemname";
            this.cbxTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTime.Enabled = false;
            this.cbxTime.FormattingEnabled = true;
            this.cbxTime.Items.AddRange(new object[] {
            "分钟",
            "小时",
            "天"});
            this.cbxTime.Location = new System.Drawing.Point(377, 78);
            this.cbxTime.Name = "cbxTime";
            this.cbxTime.Size = new System.Drawing.Size(61, 20);
            this.cbxTime.TabIndex = 28;
            this.cbxTime.ValueMember = "value";
            // 
            // txtTime
            // 
            this.txtTime.Enabled = false;
            this.txtTime.Location = new System.Drawing.Point(293, 78);
            this.txtTime.Name = "txtTime";
            this.txtTime.Size = new System.Drawing.Size(61, 21);
            this.txtTime.TabIndex = 27;
            // 
            // chkWhen
            // 
            this.chkWhen.Enabled = false;
            this.chkWhen.Location = new System.Drawing.Point(227, 82);
            this.chkWhen.Name = "chkWhen";
            this.chkWhen.Properties.Caption = "每隔:";
            this.chkWhen.Size = new System.Drawing.Size(54, 19);
            this.chkWhen.TabIndex = 26;
            this.chkWhen.CheckedChanged += new System.EventHandler(this.chkWhen_CheckedChanged);
            // 
            // cbxOnSell
            // 
            this.cbxOnSell.DisplayMember = "enumitemname";
            this.cbxOnSell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOnSell.FormattingEnabled = true;
            this.cbxOnSell.Location = new System.Drawing.Point(21, 19);
            this.cbxOnSell.Name = "cbxOnSell";
            this.cbxOnSell.Size = new System.Drawing.Size(121, 20);
            this.cbxOnSell.TabIndex = 16;
            this.cbxOnSell.ValueMember = "value";
            this.cbxOnSell.SelectedIndexChanged += new System.EventHandler(this.cbxOnSell_SelectedTabIndexChanged);
            // 
            // lblDay
            // 
            this.lblDay.Enabled = false;
            this.lblDay.Location = new System.Drawing.Point(222, 121);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(12, 14);
            this.lblDay.TabIndex = 25;
            this.lblDay.Text = "天";
            this.lblDay.Visible = false;
            // 
            // rdoExpression
            // 
            this.rdoExpression.AutoSize = true;
            this.rdoExpression.Enabled = false;
            this.rdoExpression.Location = new System.Drawing.Point(21, 119);
            this.rdoExpression.Name = "rdoExpression";
            this.rdoExpression.Size = new System.Drawing.Size(73, 18);
            this.rdoExpression.TabIndex = 18;
            this.rdoExpression.Text = "使用公式";
            this.rdoExpression.UseVisualStyleBackColor = true;
            this.rdoExpression.Visible = false;
            // 
            // chkTime
            // 
            this.chkTime.Location = new System.Drawing.Point(227, 50);
            this.chkTime.Name = "chkTime";
            this.chkTime.Properties.Caption = "时间:";
            this.chkTime.Size = new System.Drawing.Size(54, 19);
            this.chkTime.TabIndex = 20;
            this.chkTime.CheckedChanged += new System.EventHandler(this.chkTime_CheckedChanged);
            // 
            // cbxMin
            // 
            this.cbxMin.DisplayMember = "enumitemname";
            this.cbxMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMin.FormattingEnabled = true;
            this.cbxMin.Location = new System.Drawing.Point(377, 46);
            this.cbxMin.Name = "cbxMin";
            this.cbxMin.Size = new System.Drawing.Size(59, 20);
            this.cbxMin.TabIndex = 22;
            this.cbxMin.ValueMember = "value";
            // 
            // dtPickerDate
            // 
            this.dtPickerDate.CustomFormat = "yyyy-MM-dd";
            this.dtPickerDate.Enabled = false;
            this.dtPickerDate.Location = new System.Drawing.Point(86, 50);
            this.dtPickerDate.Name = "dtPickerDate";
            this.dtPickerDate.Size = new System.Drawing.Size(110, 21);
            this.dtPickerDate.TabIndex = 23;
            // 
            // cbxHour
            // 
            this.cbxHour.DisplayMember = "enumitemname";
            this.cbxHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHour.FormattingEnabled = true;
            this.cbxHour.Location = new System.Drawing.Point(293, 46);
            this.cbxHour.Name = "cbxHour";
            this.cbxHour.Size = new System.Drawing.Size(61, 20);
            this.cbxHour.TabIndex = 21;
            this.cbxHour.ValueMember = "value";
            // 
            // txtDay
            // 
            this.txtDay.Enabled = false;
            this.txtDay.Location = new System.Drawing.Point(156, 116);
            this.txtDay.Name = "txtDay";
            this.txtDay.Size = new System.Drawing.Size(60, 21);
            this.txtDay.TabIndex = 24;
            this.txtDay.Visible = false;
            this.txtDay.EditValueChanged += new System.EventHandler(this.txtDay_EditValueChanged);
            // 
            // rdoNewDate
            // 
            this.rdoNewDate.AutoSize = true;
            this.rdoNewDate.Checked = true;
            this.rdoNewDate.Location = new System.Drawing.Point(21, 54);
            this.rdoNewDate.Name = "rdoNewDate";
            this.rdoNewDate.Size = new System.Drawing.Size(61, 18);
            this.rdoNewDate.TabIndex = 17;
            this.rdoNewDate.TabStop = true;
            this.rdoNewDate.Text = "新日期";
            this.rdoNewDate.UseVisualStyleBackColor = true;
            // 
            // cbxOperSign
            // 
            this.cbxOperSign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOperSign.Enabled = false;
            this.cbxOperSign.FormattingEnabled = true;
            this.cbxOperSign.Items.AddRange(new object[] {
            "+",
            "-"});
            this.cbxOperSign.Location = new System.Drawing.Point(106, 117);
            this.cbxOperSign.Name = "cbxOperSign";
            this.cbxOperSign.Size = new System.Drawing.Size(44, 20);
            this.cbxOperSign.TabIndex = 19;
            this.cbxOperSign.Visible = false;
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
            // OnSellPaipaiView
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
            this.Name = "OnSellPaipaiView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品上架时间";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWhen.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
        private DevExpress.XtraEditors.LabelControl lb_msg;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        /// <summary>
        /// 预览按钮
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private System.Windows.Forms.DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.LabelControl lblFaBu;
        private System.Windows.Forms.ComboBox cbxTime;
        private DevExpress.XtraEditors.TextEdit txtTime;
        private DevExpress.XtraEditors.CheckEdit chkWhen;
        private System.Windows.Forms.ComboBox cbxOnSell;
        private DevExpress.XtraEditors.LabelControl lblDay;
        private System.Windows.Forms.RadioButton rdoExpression;
        private DevExpress.XtraEditors.CheckEdit chkTime;
        private System.Windows.Forms.ComboBox cbxMin;
        private System.Windows.Forms.DateTimePicker dtPickerDate;
        private System.Windows.Forms.ComboBox cbxHour;
        private DevExpress.XtraEditors.TextEdit txtDay;
        private System.Windows.Forms.RadioButton rdoNewDate;
        private System.Windows.Forms.ComboBox cbxOperSign;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
    }
}
