namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class NumsPaipaiView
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
            this.lblNums = new DevExpress.XtraEditors.LabelControl();
            this.txtNums = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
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
            this.btnPreview.Visible = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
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
            this.currentValue.Visible = true;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            this.editedValue.Visible = true;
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
            this.tabEdit.Size = new System.Drawing.Size(605, 244);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEdit});
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.lblNums);
            this.tabPageEdit.Controls.Add(this.txtNums);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(593, 215);
            this.tabPageEdit.Text = "数量";
            // 
            // lblNums
            // 
            this.lblNums.Location = new System.Drawing.Point(18, 17);
            this.lblNums.Name = "lblNums";
            this.lblNums.Text = "新的数量";
            this.lblNums.Size = new System.Drawing.Size(48, 14);
            // 
            // txtNums
            // 
            this.txtNums.Location = new System.Drawing.Point(90, 14);
            this.txtNums.Name = "txtNums";
            this.txtNums.Size = new System.Drawing.Size(121, 21);
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 195);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // NumsPaipaiView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumsPaipaiView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品数量";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private System.Windows.Forms.DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.LabelControl lblNums;
        private DevExpress.XtraEditors.TextEdit txtNums;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
    }
}
