namespace Renrafen.Tool.Print.View
{
    partial class BatchEditNoteInfoView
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
            this.CadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedCadCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedTemplate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedNoteAndMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EditedSendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.txtAllReplace = new DevExpress.XtraEditors.TextEdit();
            this.txtReplace = new DevExpress.XtraEditors.TextEdit();
            this.txtFind = new DevExpress.XtraEditors.TextEdit();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.rdoReplaceAll = new System.Windows.Forms.RadioButton();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.lblReplace = new DevExpress.XtraEditors.LabelControl();
            this.lblErrorNote = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(544, 463);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 32;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(454, 463);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 31;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(366, 463);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 30;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(278, 463);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 29;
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
            this.palBatchEdit.Location = new System.Drawing.Point(3, 6);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(617, 451);
            this.palBatchEdit.TabIndex = 28;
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
            this.CadCode,
            this.EditedCadCode,
            this.EditedTemplate,
            this.EditedNoteAndMessage,
            this.EditedSendName,
            this.OrderId});
            this.dgvOrders.Location = new System.Drawing.Point(17, 13);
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
            this.dgvOrders.TabIndex = 45;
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
            this.ReAddress.Width = 310;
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
            this.NoteAndMessage.Width = 135;
            // 
            // Template
            // 
            this.Template.DataPropertyName = "Template";
            this.Template.HeaderText = "运单模板";
            this.Template.Name = "Template";
            this.Template.ReadOnly = true;
            this.Template.Visible = false;
            this.Template.Width = 80;
            // 
            // CadCode
            // 
            this.CadCode.DataPropertyName = "CadCode";
            this.CadCode.HeaderText = "运单号";
            this.CadCode.Name = "CadCode";
            this.CadCode.ReadOnly = true;
            this.CadCode.Visible = false;
            this.CadCode.Width = 80;
            // 
            // EditedCadCode
            // 
            this.EditedCadCode.DataPropertyName = "EditedCadCode";
            this.EditedCadCode.HeaderText = "(修改后)运单号";
            this.EditedCadCode.Name = "EditedCadCode";
            this.EditedCadCode.ReadOnly = true;
            this.EditedCadCode.Visible = false;
            this.EditedCadCode.Width = 130;
            // 
            // EditedTemplate
            // 
            this.EditedTemplate.DataPropertyName = "EditedTemplate";
            this.EditedTemplate.HeaderText = "(修改后)运单模板";
            this.EditedTemplate.Name = "EditedTemplate";
            this.EditedTemplate.ReadOnly = true;
            this.EditedTemplate.Visible = false;
            this.EditedTemplate.Width = 130;
            // 
            // EditedNoteAndMessage
            // 
            this.EditedNoteAndMessage.DataPropertyName = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.HeaderText = "(修改后)备注";
            this.EditedNoteAndMessage.Name = "EditedNoteAndMessage";
            this.EditedNoteAndMessage.ReadOnly = true;
            this.EditedNoteAndMessage.Width = 135;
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
            this.tabEdit.SelectedTabPage = this.tabPageNote;
            this.tabEdit.Size = new System.Drawing.Size(615, 254);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageNote});
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.txtAllReplace);
            this.tabPageNote.Controls.Add(this.txtReplace);
            this.tabPageNote.Controls.Add(this.txtFind);
            this.tabPageNote.Controls.Add(this.rdoFindAndReplace);
            this.tabPageNote.Controls.Add(this.rdoReplaceAll);
            this.tabPageNote.Controls.Add(this.lblFind);
            this.tabPageNote.Controls.Add(this.lblReplace);
            this.tabPageNote.Controls.Add(this.lblErrorNote);
            this.tabPageNote.Name = "tabPageNote";
            this.tabPageNote.Size = new System.Drawing.Size(606, 222);
            this.tabPageNote.Text = "备注";
            // 
            // txtAllReplace
            // 
            this.txtAllReplace.Enabled = false;
            this.txtAllReplace.Location = new System.Drawing.Point(145, 93);
            this.txtAllReplace.Name = "txtAllReplace";
            this.txtAllReplace.Size = new System.Drawing.Size(414, 21);
            this.txtAllReplace.TabIndex = 78;
            // 
            // txtReplace
            // 
            this.txtReplace.Location = new System.Drawing.Point(426, 56);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(133, 21);
            this.txtReplace.TabIndex = 77;
            // 
            // txtFind
            // 
            this.txtFind.Location = new System.Drawing.Point(213, 58);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(133, 21);
            this.txtFind.TabIndex = 76;
            // 
            // rdoFindAndReplace
            // 
            this.rdoFindAndReplace.AutoSize = true;
            this.rdoFindAndReplace.Checked = true;
            this.rdoFindAndReplace.Location = new System.Drawing.Point(50, 59);
            this.rdoFindAndReplace.Name = "rdoFindAndReplace";
            this.rdoFindAndReplace.Size = new System.Drawing.Size(85, 18);
            this.rdoFindAndReplace.TabIndex = 73;
            this.rdoFindAndReplace.TabStop = true;
            this.rdoFindAndReplace.Text = "查找并替换";
            this.rdoFindAndReplace.UseVisualStyleBackColor = true;
            this.rdoFindAndReplace.Click += new System.EventHandler(this.rdoFindAndReplace_Click);
            // 
            // rdoReplaceAll
            // 
            this.rdoReplaceAll.AutoSize = true;
            this.rdoReplaceAll.Location = new System.Drawing.Point(50, 94);
            this.rdoReplaceAll.Name = "rdoReplaceAll";
            this.rdoReplaceAll.Size = new System.Drawing.Size(85, 18);
            this.rdoReplaceAll.TabIndex = 72;
            this.rdoReplaceAll.Text = "全部更换为";
            this.rdoReplaceAll.UseVisualStyleBackColor = true;
            this.rdoReplaceAll.Click += new System.EventHandler(this.rdoReplaceAll_Click);
            // 
            // lblFind
            // 
            this.lblFind.Location = new System.Drawing.Point(171, 61);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(36, 14);
            this.lblFind.TabIndex = 74;
            this.lblFind.Text = "查找：";
            // 
            // lblReplace
            // 
            this.lblReplace.Location = new System.Drawing.Point(373, 59);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(48, 14);
            this.lblReplace.TabIndex = 75;
            this.lblReplace.Text = "替换为：";
            // 
            // lblErrorNote
            // 
            this.lblErrorNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblErrorNote.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblErrorNote.Appearance.Options.UseForeColor = true;
            this.lblErrorNote.Location = new System.Drawing.Point(4, 205);
            this.lblErrorNote.Name = "lblErrorNote";
            this.lblErrorNote.Size = new System.Drawing.Size(7, 14);
            this.lblErrorNote.TabIndex = 5;
            this.lblErrorNote.Text = "2";
            this.lblErrorNote.Visible = false;
            // 
            // BatchEditNoteInfoView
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
            this.Name = "BatchEditNoteInfoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改备注信息";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            this.tabPageNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAllReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraEditors.LabelControl lblErrorNote;
        private DevExpress.XtraEditors.TextEdit txtAllReplace;
        private DevExpress.XtraEditors.TextEdit txtReplace;
        private DevExpress.XtraEditors.TextEdit txtFind;
        private System.Windows.Forms.RadioButton rdoFindAndReplace;
        private System.Windows.Forms.RadioButton rdoReplaceAll;
        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.LabelControl lblReplace;
        private System.Windows.Forms.DataGridView dgvOrders;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn SendName;
        private System.Windows.Forms.DataGridViewTextBoxColumn NoteAndMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Template;
        private System.Windows.Forms.DataGridViewTextBoxColumn CadCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedCadCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedTemplate;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedNoteAndMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn EditedSendName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OrderId;
    }
}
