namespace Renrafen.Tool.ComModule.Item.View
{
    partial class PropertyAlibabaView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.fullNameToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PicPanel = new System.Windows.Forms.Panel();
            this.cmbInfoValidDate = new System.Windows.Forms.ComboBox();
            this.lblInfoValidDate = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.gbFreightInfo = new System.Windows.Forms.GroupBox();
            this.btnAddTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.lblTemplate = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddSendAddress = new DevExpress.XtraEditors.SimpleButton();
            this.cmbSendAddress = new System.Windows.Forms.ComboBox();
            this.cmbFreight = new System.Windows.Forms.ComboBox();
            this.lblUnit = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblUnitWeight = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblFeightSet = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblSendAddress = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.picDelete5 = new System.Windows.Forms.PictureBox();
            this.productPic5 = new System.Windows.Forms.PictureBox();
            this.picDelete4 = new System.Windows.Forms.PictureBox();
            this.productPic4 = new System.Windows.Forms.PictureBox();
            this.picDelete3 = new System.Windows.Forms.PictureBox();
            this.picDelete2 = new System.Windows.Forms.PictureBox();
            this.picDelete1 = new System.Windows.Forms.PictureBox();
            this.chkIsForVip = new System.Windows.Forms.CheckBox();
            this.productPic3 = new System.Windows.Forms.PictureBox();
            this.productPic2 = new System.Windows.Forms.PictureBox();
            this.productPic1 = new System.Windows.Forms.PictureBox();
            this.lblProductName = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblSort = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblUserDefinedType = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.lblCurrentLength = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.cobSort = new System.Windows.Forms.ComboBox();
            this.btnSortSelect = new DevExpress.XtraEditors.SimpleButton();
            this.gbProperty = new System.Windows.Forms.GroupBox();
            this.dgvProperty = new System.Windows.Forms.DataGridView();
            this.gbSpecific = new System.Windows.Forms.GroupBox();
            this.flpSellProperty = new System.Windows.Forms.FlowLayoutPanel();
            this.baseInfoPanel = new System.Windows.Forms.Panel();
            this.cmbShopSort = new System.Windows.Forms.ComboBox();
            this.txtWeight = new DevExpress.XtraEditors.TextEdit();
            this.PicPanel.SuspendLayout();
            this.gbFreightInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.gbProperty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperty)).BeginInit();
            this.gbSpecific.SuspendLayout();
            this.baseInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // PicPanel
            // 
            this.PicPanel.Controls.Add(this.cmbInfoValidDate);
            this.PicPanel.Controls.Add(this.lblInfoValidDate);
            this.PicPanel.Controls.Add(this.gbFreightInfo);
            this.PicPanel.Controls.Add(this.groupBox1);
            this.PicPanel.Location = new System.Drawing.Point(624, 3);
            this.PicPanel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.PicPanel.Name = "PicPanel";
            this.PicPanel.Size = new System.Drawing.Size(235, 451);
            this.PicPanel.TabIndex = 2;
            // 
            // cmbInfoValidDate
            // 
            this.cmbInfoValidDate.FormattingEnabled = true;
            this.cmbInfoValidDate.Location = new System.Drawing.Point(84, 330);
            this.cmbInfoValidDate.Name = "cmbInfoValidDate";
            this.cmbInfoValidDate.Size = new System.Drawing.Size(126, 20);
            this.cmbInfoValidDate.TabIndex = 11;
            // 
            // lblInfoValidDate
            // 
            this.lblInfoValidDate.AutoSize = true;
            this.lblInfoValidDate.Location = new System.Drawing.Point(6, 332);
            this.lblInfoValidDate.Name = "lblInfoValidDate";
            this.lblInfoValidDate.ShowSuffix = true;
            this.lblInfoValidDate.Size = new System.Drawing.Size(74, 14);
            this.lblInfoValidDate.SuffixColor = System.Drawing.Color.Red;
            this.lblInfoValidDate.SuffixText = "*";
            this.lblInfoValidDate.TabIndex = 2;
            this.lblInfoValidDate.Text = "信息有效期*";
            // 
            // gbFreightInfo
            // 
            this.gbFreightInfo.Controls.Add(this.txtWeight);
            this.gbFreightInfo.Controls.Add(this.btnAddTemplate);
            this.gbFreightInfo.Controls.Add(this.cmbTemplate);
            this.gbFreightInfo.Controls.Add(this.lblTemplate);
            this.gbFreightInfo.Controls.Add(this.btnEdit);
            this.gbFreightInfo.Controls.Add(this.btnAddSendAddress);
            this.gbFreightInfo.Controls.Add(this.cmbSendAddress);
            this.gbFreightInfo.Controls.Add(this.cmbFreight);
            this.gbFreightInfo.Controls.Add(this.lblUnit);
            this.gbFreightInfo.Controls.Add(this.lblUnitWeight);
            this.gbFreightInfo.Controls.Add(this.lblFeightSet);
            this.gbFreightInfo.Controls.Add(this.lblSendAddress);
            this.gbFreightInfo.Location = new System.Drawing.Point(3, 203);
            this.gbFreightInfo.Name = "gbFreightInfo";
            this.gbFreightInfo.Size = new System.Drawing.Size(218, 113);
            this.gbFreightInfo.TabIndex = 1;
            this.gbFreightInfo.TabStop = false;
            this.gbFreightInfo.Text = "运费信息";
            // 
            // btnAddTemplate
            // 
            this.btnAddTemplate.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnAddTemplate.Appearance.Options.UseFont = true;
            this.btnAddTemplate.Enabled = false;
            this.btnAddTemplate.Location = new System.Drawing.Point(167, 63);
            this.btnAddTemplate.Name = "btnAddTemplate";
            this.btnAddTemplate.Size = new System.Drawing.Size(45, 21);
            this.btnAddTemplate.TabIndex = 11;
            this.btnAddTemplate.Text = "新增";
            this.btnAddTemplate.Visible = false;
            this.btnAddTemplate.Click += new System.EventHandler(this.btnAddTemplate_Click);
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Enabled = false;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Location = new System.Drawing.Point(69, 63);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(98, 20);
            this.cmbTemplate.TabIndex = 10;
            this.cmbTemplate.Visible = false;
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(11, 65);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.ShowSuffix = false;
            this.lblTemplate.Size = new System.Drawing.Size(55, 14);
            this.lblTemplate.SuffixColor = System.Drawing.Color.Red;
            this.lblTemplate.SuffixText = "";
            this.lblTemplate.TabIndex = 9;
            this.lblTemplate.Text = "运费模板";
            this.lblTemplate.Visible = false;
            // 
            // btnEdit
            // 
            this.btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnEdit.Appearance.Options.UseFont = true;
            this.btnEdit.Enabled = false;
            this.btnEdit.Location = new System.Drawing.Point(167, 39);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(45, 21);
            this.btnEdit.TabIndex = 8;
            this.btnEdit.Text = "修改";
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAddSendAddress
            // 
            this.btnAddSendAddress.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnAddSendAddress.Appearance.Options.UseFont = true;
            this.btnAddSendAddress.Enabled = false;
            this.btnAddSendAddress.Location = new System.Drawing.Point(167, 14);
            this.btnAddSendAddress.Name = "btnAddSendAddress";
            this.btnAddSendAddress.Size = new System.Drawing.Size(45, 21);
            this.btnAddSendAddress.TabIndex = 7;
            this.btnAddSendAddress.Text = "新增";
            this.btnAddSendAddress.Click += new System.EventHandler(this.btnAddSendAddress_Click);
            // 
            // cmbSendAddress
            // 
            this.cmbSendAddress.Enabled = false;
            this.cmbSendAddress.FormattingEnabled = true;
            this.cmbSendAddress.Location = new System.Drawing.Point(69, 16);
            this.cmbSendAddress.Name = "cmbSendAddress";
            this.cmbSendAddress.Size = new System.Drawing.Size(98, 20);
            this.cmbSendAddress.TabIndex = 6;
            // 
            // cmbFreight
            // 
            this.cmbFreight.Enabled = false;
            this.cmbFreight.FormattingEnabled = true;
            this.cmbFreight.Location = new System.Drawing.Point(69, 40);
            this.cmbFreight.Name = "cmbFreight";
            this.cmbFreight.Size = new System.Drawing.Size(98, 20);
            this.cmbFreight.TabIndex = 5;
            this.cmbFreight.SelectedIndexChanged += new System.EventHandler(this.cmbFreight_SelectedIndexChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(148, 90);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.ShowSuffix = false;
            this.lblUnit.Size = new System.Drawing.Size(48, 14);
            this.lblUnit.SuffixColor = System.Drawing.Color.Red;
            this.lblUnit.SuffixText = "";
            this.lblUnit.TabIndex = 4;
            this.lblUnit.Text = "公斤/件";
            // 
            // lblUnitWeight
            // 
            this.lblUnitWeight.AutoSize = true;
            this.lblUnitWeight.Location = new System.Drawing.Point(11, 89);
            this.lblUnitWeight.Name = "lblUnitWeight";
            this.lblUnitWeight.ShowSuffix = false;
            this.lblUnitWeight.Size = new System.Drawing.Size(55, 14);
            this.lblUnitWeight.SuffixColor = System.Drawing.Color.Red;
            this.lblUnitWeight.SuffixText = "";
            this.lblUnitWeight.TabIndex = 2;
            this.lblUnitWeight.Text = "单位重量";
            // 
            // lblFeightSet
            // 
            this.lblFeightSet.AutoSize = true;
            this.lblFeightSet.Location = new System.Drawing.Point(11, 42);
            this.lblFeightSet.Name = "lblFeightSet";
            this.lblFeightSet.ShowSuffix = false;
            this.lblFeightSet.Size = new System.Drawing.Size(55, 14);
            this.lblFeightSet.SuffixColor = System.Drawing.Color.Red;
            this.lblFeightSet.SuffixText = "";
            this.lblFeightSet.TabIndex = 1;
            this.lblFeightSet.Text = "运费设置";
            // 
            // lblSendAddress
            // 
            this.lblSendAddress.AutoSize = true;
            this.lblSendAddress.Location = new System.Drawing.Point(11, 19);
            this.lblSendAddress.Name = "lblSendAddress";
            this.lblSendAddress.ShowSuffix = false;
            this.lblSendAddress.Size = new System.Drawing.Size(55, 14);
            this.lblSendAddress.SuffixColor = System.Drawing.Color.Red;
            this.lblSendAddress.SuffixText = "";
            this.lblSendAddress.TabIndex = 0;
            this.lblSendAddress.Text = "发货地址";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.picDelete5);
            this.groupBox1.Controls.Add(this.productPic5);
            this.groupBox1.Controls.Add(this.picDelete4);
            this.groupBox1.Controls.Add(this.productPic4);
            this.groupBox1.Controls.Add(this.picDelete3);
            this.groupBox1.Controls.Add(this.picDelete2);
            this.groupBox1.Controls.Add(this.picDelete1);
            this.groupBox1.Controls.Add(this.chkIsForVip);
            this.groupBox1.Controls.Add(this.productPic3);
            this.groupBox1.Controls.Add(this.productPic2);
            this.groupBox1.Controls.Add(this.productPic1);
            this.groupBox1.Location = new System.Drawing.Point(3, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(219, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "产品图片";
            // 
            // picDelete5
            // 
            this.picDelete5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDelete5.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.deleteImage;
            this.picDelete5.Location = new System.Drawing.Point(125, 136);
            this.picDelete5.Name = "picDelete5";
            this.picDelete5.Size = new System.Drawing.Size(16, 16);
            this.picDelete5.TabIndex = 10;
            this.picDelete5.TabStop = false;
            this.picDelete5.Visible = false;
            this.picDelete5.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // productPic5
            // 
            this.productPic5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productPic5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productPic5.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.DefaultImage;
            this.productPic5.Location = new System.Drawing.Point(77, 89);
            this.productPic5.Name = "productPic5";
            this.productPic5.Size = new System.Drawing.Size(64, 64);
            this.productPic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.productPic5.TabIndex = 9;
            this.productPic5.TabStop = false;
            this.productPic5.Click += new System.EventHandler(this.productPic_Click);
            // 
            // picDelete4
            // 
            this.picDelete4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDelete4.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.deleteImage;
            this.picDelete4.Location = new System.Drawing.Point(54, 136);
            this.picDelete4.Name = "picDelete4";
            this.picDelete4.Size = new System.Drawing.Size(16, 16);
            this.picDelete4.TabIndex = 8;
            this.picDelete4.TabStop = false;
            this.picDelete4.Visible = false;
            this.picDelete4.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // productPic4
            // 
            this.productPic4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productPic4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productPic4.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.DefaultImage;
            this.productPic4.Location = new System.Drawing.Point(6, 89);
            this.productPic4.Name = "productPic4";
            this.productPic4.Size = new System.Drawing.Size(64, 64);
            this.productPic4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.productPic4.TabIndex = 7;
            this.productPic4.TabStop = false;
            this.productPic4.Click += new System.EventHandler(this.productPic_Click);
            // 
            // picDelete3
            // 
            this.picDelete3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDelete3.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.deleteImage;
            this.picDelete3.Location = new System.Drawing.Point(193, 68);
            this.picDelete3.Name = "picDelete3";
            this.picDelete3.Size = new System.Drawing.Size(16, 16);
            this.picDelete3.TabIndex = 6;
            this.picDelete3.TabStop = false;
            this.picDelete3.Visible = false;
            this.picDelete3.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // picDelete2
            // 
            this.picDelete2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDelete2.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.deleteImage;
            this.picDelete2.Location = new System.Drawing.Point(123, 68);
            this.picDelete2.Name = "picDelete2";
            this.picDelete2.Size = new System.Drawing.Size(16, 16);
            this.picDelete2.TabIndex = 5;
            this.picDelete2.TabStop = false;
            this.picDelete2.Visible = false;
            this.picDelete2.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // picDelete1
            // 
            this.picDelete1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDelete1.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.deleteImage;
            this.picDelete1.Location = new System.Drawing.Point(53, 68);
            this.picDelete1.Name = "picDelete1";
            this.picDelete1.Size = new System.Drawing.Size(16, 16);
            this.picDelete1.TabIndex = 4;
            this.picDelete1.TabStop = false;
            this.picDelete1.Visible = false;
            this.picDelete1.Click += new System.EventHandler(this.picDelete_Click);
            // 
            // chkIsForVip
            // 
            this.chkIsForVip.AutoSize = true;
            this.chkIsForVip.Location = new System.Drawing.Point(6, 155);
            this.chkIsForVip.Name = "chkIsForVip";
            this.chkIsForVip.Size = new System.Drawing.Size(122, 18);
            this.chkIsForVip.TabIndex = 3;
            this.chkIsForVip.Text = "图片只对会员开放";
            this.chkIsForVip.UseVisualStyleBackColor = true;
            // 
            // productPic3
            // 
            this.productPic3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productPic3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productPic3.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.DefaultImage;
            this.productPic3.Location = new System.Drawing.Point(146, 21);
            this.productPic3.Name = "productPic3";
            this.productPic3.Size = new System.Drawing.Size(64, 64);
            this.productPic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.productPic3.TabIndex = 2;
            this.productPic3.TabStop = false;
            this.productPic3.Click += new System.EventHandler(this.productPic_Click);
            // 
            // productPic2
            // 
            this.productPic2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productPic2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productPic2.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.DefaultImage;
            this.productPic2.Location = new System.Drawing.Point(76, 21);
            this.productPic2.Name = "productPic2";
            this.productPic2.Size = new System.Drawing.Size(64, 64);
            this.productPic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.productPic2.TabIndex = 1;
            this.productPic2.TabStop = false;
            this.productPic2.Click += new System.EventHandler(this.productPic_Click);
            // 
            // productPic1
            // 
            this.productPic1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.productPic1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.productPic1.Image = global::Renrafen.Tool.ComModule.Item.Properties.Resources.DefaultImage;
            this.productPic1.Location = new System.Drawing.Point(6, 21);
            this.productPic1.Name = "productPic1";
            this.productPic1.Size = new System.Drawing.Size(64, 64);
            this.productPic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.productPic1.TabIndex = 0;
            this.productPic1.TabStop = false;
            this.productPic1.Click += new System.EventHandler(this.productPic_Click);
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(17, 15);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.ShowSuffix = true;
            this.lblProductName.Size = new System.Drawing.Size(62, 14);
            this.lblProductName.SuffixColor = System.Drawing.Color.Red;
            this.lblProductName.SuffixText = "*";
            this.lblProductName.TabIndex = 11;
            this.lblProductName.Text = "商品名称*";
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(17, 38);
            this.lblSort.Name = "lblSort";
            this.lblSort.ShowSuffix = true;
            this.lblSort.Size = new System.Drawing.Size(62, 14);
            this.lblSort.SuffixColor = System.Drawing.Color.Red;
            this.lblSort.SuffixText = "*";
            this.lblSort.TabIndex = 1;
            this.lblSort.Text = "产品类目*";
            // 
            // lblUserDefinedType
            // 
            this.lblUserDefinedType.AutoSize = true;
            this.lblUserDefinedType.Location = new System.Drawing.Point(12, 63);
            this.lblUserDefinedType.Name = "lblUserDefinedType";
            this.lblUserDefinedType.ShowSuffix = false;
            this.lblUserDefinedType.Size = new System.Drawing.Size(67, 14);
            this.lblUserDefinedType.SuffixColor = System.Drawing.Color.Red;
            this.lblUserDefinedType.SuffixText = "";
            this.lblUserDefinedType.TabIndex = 2;
            this.lblUserDefinedType.Text = "自定义分类";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(90, 15);
            this.txtName.Name = "txtName";
            this.txtName.Properties.MaxLength = 60;
            this.txtName.Size = new System.Drawing.Size(394, 21);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // lblCurrentLength
            // 
            this.lblCurrentLength.AutoSize = true;
            this.lblCurrentLength.Location = new System.Drawing.Point(490, 18);
            this.lblCurrentLength.Name = "lblCurrentLength";
            this.lblCurrentLength.ShowSuffix = false;
            this.lblCurrentLength.Size = new System.Drawing.Size(33, 14);
            this.lblCurrentLength.SuffixColor = System.Drawing.Color.Red;
            this.lblCurrentLength.SuffixText = "";
            this.lblCurrentLength.TabIndex = 4;
            this.lblCurrentLength.Text = "0/30";
            // 
            // cobSort
            // 
            this.cobSort.FormattingEnabled = true;
            this.cobSort.Location = new System.Drawing.Point(90, 38);
            this.cobSort.Name = "cobSort";
            this.cobSort.Size = new System.Drawing.Size(394, 20);
            this.cobSort.TabIndex = 5;
            this.cobSort.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cobSort_DrawItem);
            this.cobSort.DropDownClosed += new System.EventHandler(this.cobSort_DropDownClosed);
            // 
            // btnSortSelect
            // 
            this.btnSortSelect.Location = new System.Drawing.Point(491, 34);
            this.btnSortSelect.Name = "btnSortSelect";
            this.btnSortSelect.Size = new System.Drawing.Size(45, 23);
            this.btnSortSelect.TabIndex = 6;
            this.btnSortSelect.Text = "选择";
            // 
            // gbProperty
            // 
            this.gbProperty.Controls.Add(this.dgvProperty);
            this.gbProperty.Location = new System.Drawing.Point(3, 88);
            this.gbProperty.Name = "gbProperty";
            this.gbProperty.Size = new System.Drawing.Size(268, 358);
            this.gbProperty.TabIndex = 9;
            this.gbProperty.TabStop = false;
            this.gbProperty.Text = "产品属性";
            // 
            // dgvProperty
            // 
            this.dgvProperty.AllowUserToAddRows = false;
            this.dgvProperty.AllowUserToDeleteRows = false;
            this.dgvProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProperty.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProperty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProperty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProperty.GridColor = System.Drawing.Color.White;
            this.dgvProperty.Location = new System.Drawing.Point(6, 19);
            this.dgvProperty.Name = "dgvProperty";
            this.dgvProperty.RowTemplate.Height = 23;
            this.dgvProperty.Size = new System.Drawing.Size(256, 331);
            this.dgvProperty.TabIndex = 2;
            // 
            // gbSpecific
            // 
            this.gbSpecific.Controls.Add(this.flpSellProperty);
            this.gbSpecific.Location = new System.Drawing.Point(271, 88);
            this.gbSpecific.Name = "gbSpecific";
            this.gbSpecific.Size = new System.Drawing.Size(347, 358);
            this.gbSpecific.TabIndex = 10;
            this.gbSpecific.TabStop = false;
            this.gbSpecific.Text = "产品规格";
            // 
            // flpSellProperty
            // 
            this.flpSellProperty.AutoScroll = true;
            this.flpSellProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpSellProperty.Location = new System.Drawing.Point(3, 18);
            this.flpSellProperty.Name = "flpSellProperty";
            this.flpSellProperty.Size = new System.Drawing.Size(341, 337);
            this.flpSellProperty.TabIndex = 1;
            // 
            // baseInfoPanel
            // 
            this.baseInfoPanel.Controls.Add(this.cmbShopSort);
            this.baseInfoPanel.Controls.Add(this.gbSpecific);
            this.baseInfoPanel.Controls.Add(this.gbProperty);
            this.baseInfoPanel.Controls.Add(this.btnSortSelect);
            this.baseInfoPanel.Controls.Add(this.cobSort);
            this.baseInfoPanel.Controls.Add(this.lblCurrentLength);
            this.baseInfoPanel.Controls.Add(this.txtName);
            this.baseInfoPanel.Controls.Add(this.lblUserDefinedType);
            this.baseInfoPanel.Controls.Add(this.lblSort);
            this.baseInfoPanel.Controls.Add(this.lblProductName);
            this.baseInfoPanel.Location = new System.Drawing.Point(3, 3);
            this.baseInfoPanel.Name = "baseInfoPanel";
            this.baseInfoPanel.Size = new System.Drawing.Size(622, 451);
            this.baseInfoPanel.TabIndex = 1;
            // 
            // cmbShopSort
            // 
            this.cmbShopSort.FormattingEnabled = true;
            this.cmbShopSort.Location = new System.Drawing.Point(90, 62);
            this.cmbShopSort.Name = "cmbShopSort";
            this.cmbShopSort.Size = new System.Drawing.Size(394, 20);
            this.cmbShopSort.TabIndex = 13;
            // 
            // txtWeight
            // 
            this.txtWeight.Location = new System.Drawing.Point(69, 86);
            this.txtWeight.Name = "txtWeight";
            this.txtWeight.Properties.MaxLength = 60;
            this.txtWeight.Size = new System.Drawing.Size(75, 21);
            this.txtWeight.TabIndex = 12;
            this.txtWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtWeight_KeyPress);
            // 
            // PropertyAlibabaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PicPanel);
            this.Controls.Add(this.baseInfoPanel);
            this.Name = "PropertyAlibabaView";
            this.Size = new System.Drawing.Size(864, 454);
            this.PicPanel.ResumeLayout(false);
            this.PicPanel.PerformLayout();
            this.gbFreightInfo.ResumeLayout(false);
            this.gbFreightInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDelete1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.productPic1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.gbProperty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProperty)).EndInit();
            this.gbSpecific.ResumeLayout(false);
            this.baseInfoPanel.ResumeLayout(false);
            this.baseInfoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWeight.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel PicPanel;
        private System.Windows.Forms.ComboBox cmbInfoValidDate;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblInfoValidDate;
        private System.Windows.Forms.GroupBox gbFreightInfo;
        private DevExpress.XtraEditors.SimpleButton btnAddTemplate;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblTemplate;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnAddSendAddress;
        private System.Windows.Forms.ComboBox cmbSendAddress;
        private System.Windows.Forms.ComboBox cmbFreight;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblUnit;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblUnitWeight;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblFeightSet;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSendAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkIsForVip;
        private System.Windows.Forms.PictureBox productPic3;
        private System.Windows.Forms.PictureBox productPic2;
        private System.Windows.Forms.PictureBox productPic1;
        private System.Windows.Forms.ToolTip fullNameToolTip;
        private System.Windows.Forms.PictureBox picDelete1;
        private System.Windows.Forms.PictureBox picDelete3;
        private System.Windows.Forms.PictureBox picDelete2;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblProductName;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblSort;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblUserDefinedType;
        private DevExpress.XtraEditors.TextEdit txtName;
        private Renrafen.ToolBox.Controls.RenrafenLabel lblCurrentLength;
        private System.Windows.Forms.ComboBox cobSort;
        private DevExpress.XtraEditors.SimpleButton btnSortSelect;
        private System.Windows.Forms.GroupBox gbProperty;
        private System.Windows.Forms.DataGridView dgvProperty;
        private System.Windows.Forms.GroupBox gbSpecific;
        private System.Windows.Forms.FlowLayoutPanel flpSellProperty;
        private System.Windows.Forms.Panel baseInfoPanel;
        private System.Windows.Forms.ComboBox cmbShopSort;
        private System.Windows.Forms.PictureBox picDelete5;
        private System.Windows.Forms.PictureBox productPic5;
        private System.Windows.Forms.PictureBox picDelete4;
        private System.Windows.Forms.PictureBox productPic4;
        private DevExpress.XtraEditors.TextEdit txtWeight;
    }
}
