namespace Renrafen.Tool.Print.View
{
    partial class BatchEditPrintDataView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle addressCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvOrders = new System.Windows.Forms.DataGridView();
            this.ReAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoteAndMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Template = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedTemplate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedCadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedNoteAndMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedSendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageUserDe = new DevExpress.XtraTab.XtraTabPage();
            this.cmbRule = new System.Windows.Forms.ComboBox();
            this.chkAutoFillShipId = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtStartShipNum = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rbAllLine = new System.Windows.Forms.RadioButton();
            this.rbNullLine = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.lblErrorOrderInfo = new DevExpress.XtraEditors.LabelControl();
            this.cmbTemplateName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageUserDe.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(534, 459);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(444, 459);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 20;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(356, 459);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 19;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(268, 459);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 18;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvOrders);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(8, 10);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 22;
            // 
            // dgvOrders
            // 
            this.dgvOrders.AllowUserToAddRows = false;
            this.dgvOrders.AllowUserToDeleteRows = false;
            this.dgvOrders.AllowUserToResizeRows = false;
            this.dgvOrders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvOrders.BackgroundColor = System.Drawing.SystemColors.Window;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvOrders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ReAddress,
            this.SendName,
            this.NoteAndMessage,
            this.Template,
            this.EditedTemplate,
            this.CadCode,
            this.EditedCadCode,
            this.EditedNoteAndMessage,
            this.EditedSendName,
            this.OrderId});
            this.dgvOrders.Location = new System.Drawing.Point(10, 11);
            this.dgvOrders.Name = "dgvOrders";
            this.dgvOrders.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOrders.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvOrders.RowHeadersVisible = false;
            this.dgvOrders.RowHeadersWidth = 60;
            this.dgvOrders.RowTemplate.Height = 23;
            this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvOrders.Size = new System.Drawing.Size(587, 156);
            this.dgvOrders.TabIndex = 44;
            // 
            // ReAddress
            // 
            this.ReAddress.DataPropertyName = "ReAddress";
            addressCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.ReAddress.DefaultCellStyle = addressCellStyle;
            this.ReAddress.HeaderText = "地址";
            this.ReAddress.MinimumWidth = 70;
            this.ReAddress.Name = "ReAddress";
            this.ReAddress.ReadOnly = true;
            this.ReAddress.Width = 160;
            // 
            // SendName
            // 
            this.SendName.DataPropertyName = "SendName";
            this.SendName.HeaderText = "发货人";
            this.SendName.Name = "SendName";
            this.SendName.ReadOnly = true;
            this.SendName.Visible = false;
            this.SendName.Width = 70;
            // 
            // NoteAndMessage
            // 
            this.NoteAndMessage.DataPropertyName = "NoteAndMessage";
            this.NoteAndMessage.HeaderText = "备注";
            this.NoteAndMessage.Name = "NoteAndMessage";
            this.NoteAndMessage.ReadOnly = true;
            this.NoteAndMessage.Visible = false;
            this.NoteAndMessage.Width = 123;
            // 
            // Template
            // 
            this.Template.DataPropertyName = "Template";
            this.Template.HeaderText = "运单模板";
            this.Template.Name = "Template";
            this.Template.ReadOnly = true;
            this.Template.Width = 80;
            // 
            // EditedTemplate
            // 
            this.EditedTemplate.DataPropertyName = "EditedTemplate";
            this.EditedTemplate.HeaderText = "(修改后)运单模板";
            this.EditedTemplate.Name = "EditedTemplate";
            this.EditedTemplate.ReadOnly = true;
            this.EditedTemplate.Width = 130;
            // 
            // CadCode
            // 
            this.CadCode.DataPropertyName = "CadCode";
            this.CadCode.HeaderText = "运单号";
            this.CadCode.Name = "CadCode";
            this.CadCode.ReadOnly = true;
            this.CadCode.Width = 80;
            // 
            // EditedCadCode
            // 
            this.EditedCadCode.DataPropertyName = "EditedCadCode";
            this.EditedCadCode.HeaderText = "(修改后)运单号";
            this.EditedCadCode.Name = "EditedCadCode";
            this.EditedCadCode.ReadOnly = true;
            this.EditedCadCode.Width = 130;
            // 
            // EditedNoteAndMessage
            // 
            this.EditedNoteAndMessage.DataPropertyName = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.HeaderText = "(修改后)备注";
            this.EditedNoteAndMessage.Name = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.ReadOnly = true;
            this.EditedNoteAndMessage.Visible = false;
            // 
            // EditedSendName
            // 
            this.EditedSendName.DataPropertyName = "EditedSendName";
            this.EditedSendName.HeaderText = "(修改后)发货人";
            this.EditedSendName.Name = "EditedSendName";
            this.EditedSendName.ReadOnly = true;
            this.EditedSendName.Visible = false;
            // 
            // OrderId
            // 
            this.OrderId.DataPropertyName = "OrderId";
            this.OrderId.HeaderText = "运单Id";
            this.OrderId.Name = "OrderId";
            this.OrderId.ReadOnly = true;
            this.OrderId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(4, 174);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabEdit.Appearance.Options.UseBackColor = true;
            this.tabEdit.Location = new System.Drawing.Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageUserDe;
            this.tabEdit.Size = new System.Drawing.Size(605, 244);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageUserDe});
            // 
            // tabPageUserDe
            // 
            this.tabPageUserDe.Controls.Add(this.cmbRule);
            this.tabPageUserDe.Controls.Add(this.chkAutoFillShipId);
            this.tabPageUserDe.Controls.Add(this.label6);
            this.tabPageUserDe.Controls.Add(this.txtStartShipNum);
            this.tabPageUserDe.Controls.Add(this.label5);
            this.tabPageUserDe.Controls.Add(this.label2);
            this.tabPageUserDe.Controls.Add(this.rbAllLine);
            this.tabPageUserDe.Controls.Add(this.rbNullLine);
            this.tabPageUserDe.Controls.Add(this.label3);
            this.tabPageUserDe.Controls.Add(this.cmbTemplateName);
            this.tabPageUserDe.Controls.Add(this.lblErrorOrderInfo);
            this.tabPageUserDe.Controls.Add(this.label1);
            this.tabPageUserDe.Enabled = true;
            this.tabPageUserDe.Name = "tabPageUserDe";
            this.tabPageUserDe.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUserDe.Size = new System.Drawing.Size(596, 212);
            this.tabPageUserDe.Text = "运单信息";
            // 
            // cmbRule
            // 
            this.cmbRule.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.cmbRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRule.FormattingEnabled = true;
            this.cmbRule.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbRule.Location = new System.Drawing.Point(476, 158);
            this.cmbRule.Name = "cmbRule";
            this.cmbRule.Size = new System.Drawing.Size(87, 20);
            this.cmbRule.TabIndex = 88;
            // 
            // chkAutoFillShipId
            // 
            this.chkAutoFillShipId.AutoSize = true;
            this.chkAutoFillShipId.Location = new System.Drawing.Point(52, 74);
            this.chkAutoFillShipId.Name = "chkAutoFillShipId";
            this.chkAutoFillShipId.Size = new System.Drawing.Size(110, 18);
            this.chkAutoFillShipId.TabIndex = 87;
            this.chkAutoFillShipId.Text = "自动填充运单号";
            this.chkAutoFillShipId.UseVisualStyleBackColor = true;
            this.chkAutoFillShipId.Click += new System.EventHandler(this.chkAutoFillShipId_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(415, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 86;
            this.label6.Text = "顺序递增";
            // 
            // txtStartShipNum
            // 
            this.txtStartShipNum.Enabled = false;
            this.txtStartShipNum.Location = new System.Drawing.Point(262, 158);
            this.txtStartShipNum.Name = "txtStartShipNum";
            this.txtStartShipNum.Size = new System.Drawing.Size(138, 21);
            this.txtStartShipNum.TabIndex = 85;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(186, 161);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 84;
            this.label5.Text = "起始运单号";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(86, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 14);
            this.label2.TabIndex = 83;
            this.label2.Text = "运单号生成规则";
            // 
            // rbAllLine
            // 
            this.rbAllLine.AutoSize = true;
            this.rbAllLine.Enabled = false;
            this.rbAllLine.Location = new System.Drawing.Point(283, 111);
            this.rbAllLine.Name = "rbAllLine";
            this.rbAllLine.Size = new System.Drawing.Size(85, 18);
            this.rbAllLine.TabIndex = 82;
            this.rbAllLine.TabStop = true;
            this.rbAllLine.Text = "填充所有行";
            this.rbAllLine.UseVisualStyleBackColor = true;
            // 
            // rbNullLine
            // 
            this.rbNullLine.AutoSize = true;
            this.rbNullLine.Enabled = false;
            this.rbNullLine.Location = new System.Drawing.Point(191, 111);
            this.rbNullLine.Name = "rbNullLine";
            this.rbNullLine.Size = new System.Drawing.Size(73, 18);
            this.rbNullLine.TabIndex = 81;
            this.rbNullLine.TabStop = true;
            this.rbNullLine.Text = "填充空行";
            this.rbNullLine.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(86, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 14);
            this.label3.TabIndex = 80;
            this.label3.Text = "运单号填充范围";
            // 
            // lblErrorOrderInfo
            // 
            this.lblErrorOrderInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErrorOrderInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblErrorOrderInfo.Appearance.Options.UseForeColor = true;
            this.lblErrorOrderInfo.Location = new System.Drawing.Point(4, 195);
            this.lblErrorOrderInfo.Name = "lblErrorOrderInfo";
            this.lblErrorOrderInfo.Size = new System.Drawing.Size(7, 14);
            this.lblErrorOrderInfo.TabIndex = 71;
            this.lblErrorOrderInfo.Text = "1";
            this.lblErrorOrderInfo.Visible = false;
            // 
            // cmbTemplateName
            // 
            this.cmbTemplateName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateName.FormattingEnabled = true;
            this.cmbTemplateName.Location = new System.Drawing.Point(122, 32);
            this.cmbTemplateName.Name = "cmbTemplateName";
            this.cmbTemplateName.Size = new System.Drawing.Size(142, 20);
            this.cmbTemplateName.TabIndex = 70;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(49, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 69;
            this.label1.Text = "快递单模板";
            // 
            // BatchEditPrintDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.palBatchEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEditPrintDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改快递单信息";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageUserDe.ResumeLayout(false);
            this.tabPageUserDe.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageUserDe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbTemplateName;
        private System.Windows.Forms.DataGridView dgvOrders;
        private DevExpress.XtraEditors.LabelControl lblErrorOrderInfo;
        private System.Windows.Forms.ComboBox cmbRule;
        private System.Windows.Forms.CheckBox chkAutoFillShipId;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtStartShipNum;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbAllLine;
        private System.Windows.Forms.RadioButton rbNullLine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn SendName;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoteAndMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Template;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedTemplate;
        private System.Windows.Forms.DataGridViewTextBoxColumn CadCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedCadCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedNoteAndMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedSendName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderId;
    }
}
