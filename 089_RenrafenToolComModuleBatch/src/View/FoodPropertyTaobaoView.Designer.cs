namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class FoodPropertyTaobaoView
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
            this.lblPrdlicenseno = new DevExpress.XtraEditors.LabelControl();
            this.txtPrdlicenseno = new DevExpress.XtraEditors.TextEdit();
            this.lblDesigncode = new DevExpress.XtraEditors.LabelControl();
            this.txtDesigncode = new DevExpress.XtraEditors.TextEdit();
            this.lblFactory = new DevExpress.XtraEditors.LabelControl();
            this.txtFactory = new DevExpress.XtraEditors.TextEdit();
            this.lblFactorysite = new DevExpress.XtraEditors.LabelControl();
            this.txtFactorysite = new DevExpress.XtraEditors.TextEdit();
            this.lblContact = new DevExpress.XtraEditors.LabelControl();
            this.txtContact = new DevExpress.XtraEditors.TextEdit();
            this.lblMix = new DevExpress.XtraEditors.LabelControl();
            this.txtMix = new DevExpress.XtraEditors.TextEdit();
            this.lblPlanstorage = new DevExpress.XtraEditors.LabelControl();
            this.txtPlanstorage = new DevExpress.XtraEditors.TextEdit();
            this.lblPeriod = new DevExpress.XtraEditors.LabelControl();
            this.txtPeriod = new DevExpress.XtraEditors.TextEdit();
            this.lblFoodadditive = new DevExpress.XtraEditors.LabelControl();
            this.txtFoodadditive = new DevExpress.XtraEditors.TextEdit();
            this.lblSupplier = new DevExpress.XtraEditors.LabelControl();
            this.txtSupplier = new DevExpress.XtraEditors.TextEdit();
            this.lblProductDate = new DevExpress.XtraEditors.LabelControl();
            this.dtpProductDateStart = new System.Windows.Forms.DateTimePicker();
            this.dtpProductDateEnd = new System.Windows.Forms.DateTimePicker();
            this.lblStockDate = new DevExpress.XtraEditors.LabelControl();
            this.dtpStockDateStart = new System.Windows.Forms.DateTimePicker();
            this.dtpStockDateEnd = new System.Windows.Forms.DateTimePicker();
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
            this.btnPreview.Visible = false;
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
            this.dgvItems.Size = new System.Drawing.Size(595, 100);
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
            this.currentValue.Visible = false;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            this.editedValue.Visible = false;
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
            this.lblNumsMessage.Location = new System.Drawing.Point(1, 140);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Location = new System.Drawing.Point(1, 166);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.Size = new System.Drawing.Size(605, 274);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEdit});
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.lblPrdlicenseno);
            this.tabPageEdit.Controls.Add(this.txtPrdlicenseno);
            this.tabPageEdit.Controls.Add(this.lblDesigncode);
            this.tabPageEdit.Controls.Add(this.txtDesigncode);
            this.tabPageEdit.Controls.Add(this.lblFactory);
            this.tabPageEdit.Controls.Add(this.txtFactory);
            this.tabPageEdit.Controls.Add(this.lblFactorysite);
            this.tabPageEdit.Controls.Add(this.txtFactorysite);
            this.tabPageEdit.Controls.Add(this.lblContact);
            this.tabPageEdit.Controls.Add(this.txtContact);
            this.tabPageEdit.Controls.Add(this.lblMix);
            this.tabPageEdit.Controls.Add(this.txtMix);
            this.tabPageEdit.Controls.Add(this.lblPlanstorage);
            this.tabPageEdit.Controls.Add(this.txtPlanstorage);
            this.tabPageEdit.Controls.Add(this.lblPeriod);
            this.tabPageEdit.Controls.Add(this.txtPeriod);
            this.tabPageEdit.Controls.Add(this.lblFoodadditive);
            this.tabPageEdit.Controls.Add(this.txtFoodadditive);
            this.tabPageEdit.Controls.Add(this.lblSupplier);
            this.tabPageEdit.Controls.Add(this.txtSupplier);
            this.tabPageEdit.Controls.Add(this.lblProductDate);
            this.tabPageEdit.Controls.Add(this.dtpProductDateStart);
            this.tabPageEdit.Controls.Add(this.dtpProductDateEnd);
            this.tabPageEdit.Controls.Add(this.lblStockDate);
            this.tabPageEdit.Controls.Add(this.dtpStockDateStart);
            this.tabPageEdit.Controls.Add(this.dtpStockDateEnd);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(593, 245);
            this.tabPageEdit.Text = "食品安全";
            // 
            // lblPrdlicenseno
            // 
            this.lblPrdlicenseno.Location = new System.Drawing.Point(10, 13);
            this.lblPrdlicenseno.Name = "lblPrdlicenseno";
            this.lblPrdlicenseno.Text = "生产许可证号";
            this.lblPrdlicenseno.Size = new System.Drawing.Size(80, 14);
            // 
            // txtPrdlicenseno
            // 
            this.txtPrdlicenseno.Location = new System.Drawing.Point(100, 10);
            this.txtPrdlicenseno.Name = "txtPrdlicenseno";
            this.txtPrdlicenseno.Size = new System.Drawing.Size(190, 21);
            // 
            // lblDesigncode
            // 
            this.lblDesigncode.Location = new System.Drawing.Point(300, 13);
            this.lblDesigncode.Name = "lblDesigncode";
            this.lblDesigncode.Text = "产品标准号";
            this.lblDesigncode.Size = new System.Drawing.Size(80, 14);
            // 
            // txtDesigncode
            // 
            this.txtDesigncode.Location = new System.Drawing.Point(390, 10);
            this.txtDesigncode.Name = "txtDesigncode";
            this.txtDesigncode.Size = new System.Drawing.Size(190, 21);
            // 
            // lblFactory
            // 
            this.lblFactory.Location = new System.Drawing.Point(10, 40);
            this.lblFactory.Name = "lblFactory";
            this.lblFactory.Text = "厂名";
            this.lblFactory.Size = new System.Drawing.Size(80, 14);
            // 
            // txtFactory
            // 
            this.txtFactory.Location = new System.Drawing.Point(100, 37);
            this.txtFactory.Name = "txtFactory";
            this.txtFactory.Size = new System.Drawing.Size(190, 21);
            // 
            // lblFactorysite
            // 
            this.lblFactorysite.Location = new System.Drawing.Point(300, 40);
            this.lblFactorysite.Name = "lblFactorysite";
            this.lblFactorysite.Text = "厂址";
            this.lblFactorysite.Size = new System.Drawing.Size(80, 14);
            // 
            // txtFactorysite
            // 
            this.txtFactorysite.Location = new System.Drawing.Point(390, 37);
            this.txtFactorysite.Name = "txtFactorysite";
            this.txtFactorysite.Size = new System.Drawing.Size(190, 21);
            // 
            // lblContact
            // 
            this.lblContact.Location = new System.Drawing.Point(10, 67);
            this.lblContact.Name = "lblContact";
            this.lblContact.Text = "厂家联系方式";
            this.lblContact.Size = new System.Drawing.Size(80, 14);
            // 
            // txtContact
            // 
            this.txtContact.Location = new System.Drawing.Point(100, 64);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new System.Drawing.Size(190, 21);
            // 
            // lblMix
            // 
            this.lblMix.Location = new System.Drawing.Point(300, 67);
            this.lblMix.Name = "lblMix";
            this.lblMix.Text = "配料表";
            this.lblMix.Size = new System.Drawing.Size(80, 14);
            // 
            // txtMix
            // 
            this.txtMix.Location = new System.Drawing.Point(390, 64);
            this.txtMix.Name = "txtMix";
            this.txtMix.Size = new System.Drawing.Size(190, 21);
            // 
            // lblPlanstorage
            // 
            this.lblPlanstorage.Location = new System.Drawing.Point(10, 94);
            this.lblPlanstorage.Name = "lblPlanstorage";
            this.lblPlanstorage.Text = "储藏方法";
            this.lblPlanstorage.Size = new System.Drawing.Size(80, 14);
            // 
            // txtPlanstorage
            // 
            this.txtPlanstorage.Location = new System.Drawing.Point(100, 91);
            this.txtPlanstorage.Name = "txtPlanstorage";
            this.txtPlanstorage.Size = new System.Drawing.Size(190, 21);
            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new System.Drawing.Point(300, 94);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Text = "保质期(天)";
            this.lblPeriod.Size = new System.Drawing.Size(80, 14);
            // 
            // txtPeriod
            // 
            this.txtPeriod.Location = new System.Drawing.Point(390, 91);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.Size = new System.Drawing.Size(190, 21);
            // 
            // lblFoodadditive
            // 
            this.lblFoodadditive.Location = new System.Drawing.Point(10, 121);
            this.lblFoodadditive.Name = "lblFoodadditive";
            this.lblFoodadditive.Text = "食品添加剂";
            this.lblFoodadditive.Size = new System.Drawing.Size(80, 14);
            // 
            // txtFoodadditive
            // 
            this.txtFoodadditive.Location = new System.Drawing.Point(100, 118);
            this.txtFoodadditive.Name = "txtFoodadditive";
            this.txtFoodadditive.Size = new System.Drawing.Size(190, 21);
            // 
            // lblSupplier
            // 
            this.lblSupplier.Location = new System.Drawing.Point(300, 121);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Text = "供货商";
            this.lblSupplier.Size = new System.Drawing.Size(80, 14);
            // 
            // txtSupplier
            // 
            this.txtSupplier.Location = new System.Drawing.Point(390, 118);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.Size = new System.Drawing.Size(190, 21);
            // 
            // lblProductDate
            // 
            this.lblProductDate.Location = new System.Drawing.Point(10, 148);
            this.lblProductDate.Name = "lblProductDate";
            this.lblProductDate.Text = "生产日期";
            this.lblProductDate.Size = new System.Drawing.Size(80, 14);
            // 
            // dtpProductDateStart
            // 
            this.dtpProductDateStart.Location = new System.Drawing.Point(100, 145);
            this.dtpProductDateStart.Name = "dtpProductDateStart";
            this.dtpProductDateStart.Size = new System.Drawing.Size(120, 21);
            this.dtpProductDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dtpProductDateEnd
            // 
            this.dtpProductDateEnd.Location = new System.Drawing.Point(230, 145);
            this.dtpProductDateEnd.Name = "dtpProductDateEnd";
            this.dtpProductDateEnd.Size = new System.Drawing.Size(120, 21);
            this.dtpProductDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblStockDate
            // 
            this.lblStockDate.Location = new System.Drawing.Point(10, 175);
            this.lblStockDate.Name = "lblStockDate";
            this.lblStockDate.Text = "进货日期";
            this.lblStockDate.Size = new System.Drawing.Size(80, 14);
            // 
            // dtpStockDateStart
            // 
            this.dtpStockDateStart.Location = new System.Drawing.Point(100, 172);
            this.dtpStockDateStart.Name = "dtpStockDateStart";
            this.dtpStockDateStart.Size = new System.Drawing.Size(120, 21);
            this.dtpStockDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // dtpStockDateEnd
            // 
            this.dtpStockDateEnd.Location = new System.Drawing.Point(230, 172);
            this.dtpStockDateEnd.Name = "dtpStockDateEnd";
            this.dtpStockDateEnd.Size = new System.Drawing.Size(120, 21);
            this.dtpStockDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 225);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // FoodPropertyTaobaoView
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
            this.Name = "FoodPropertyTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改食品专有参数";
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
        private DevExpress.XtraEditors.LabelControl lblPrdlicenseno;
        private DevExpress.XtraEditors.TextEdit txtPrdlicenseno;
        private DevExpress.XtraEditors.LabelControl lblDesigncode;
        private DevExpress.XtraEditors.TextEdit txtDesigncode;
        private DevExpress.XtraEditors.LabelControl lblFactory;
        private DevExpress.XtraEditors.TextEdit txtFactory;
        private DevExpress.XtraEditors.LabelControl lblFactorysite;
        private DevExpress.XtraEditors.TextEdit txtFactorysite;
        private DevExpress.XtraEditors.LabelControl lblContact;
        private DevExpress.XtraEditors.TextEdit txtContact;
        private DevExpress.XtraEditors.LabelControl lblMix;
        private DevExpress.XtraEditors.TextEdit txtMix;
        private DevExpress.XtraEditors.LabelControl lblPlanstorage;
        private DevExpress.XtraEditors.TextEdit txtPlanstorage;
        private DevExpress.XtraEditors.LabelControl lblPeriod;
        private DevExpress.XtraEditors.TextEdit txtPeriod;
        private DevExpress.XtraEditors.LabelControl lblFoodadditive;
        private DevExpress.XtraEditors.TextEdit txtFoodadditive;
        private DevExpress.XtraEditors.LabelControl lblSupplier;
        private DevExpress.XtraEditors.TextEdit txtSupplier;
        private DevExpress.XtraEditors.LabelControl lblProductDate;
        private System.Windows.Forms.DateTimePicker dtpProductDateStart;
        private System.Windows.Forms.DateTimePicker dtpProductDateEnd;
        private DevExpress.XtraEditors.LabelControl lblStockDate;
        private System.Windows.Forms.DateTimePicker dtpStockDateStart;
        private System.Windows.Forms.DateTimePicker dtpStockDateEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
    }
}
