namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class PropertyPaipaiView
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle lookCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit = new System.Windows.Forms.Panel();
            this.lblHelp = new System.Windows.Forms.LinkLabel();
            this.lblEditCount = new DevExpress.XtraEditors.LabelControl();
            this.lblEditMessage = new DevExpress.XtraEditors.LabelControl();
            this.dgvSort = new System.Windows.Forms.DataGridView();
            this.sortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.look = new System.Windows.Forms.DataGridViewLinkColumn();
            this.lblTip = new DevExpress.XtraEditors.LabelControl();
            this.tabCtlProductProperty = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageBasicProperty = new DevExpress.XtraTab.XtraTabPage();
            this.pnlBasicProperty = new System.Windows.Forms.Panel();
            this.myLabel1 = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlProductProperty)).BeginInit();
            this.tabCtlProductProperty.SuspendLayout();
            this.tabPageBasicProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(-154, 38);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(533, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.label2.Appearance.Options.UseForeColor = true;
            this.label2.Location = new System.Drawing.Point(10, 147);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 14);
            this.label2.TabIndex = 13;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(443, 458);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(355, 458);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 11;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Enabled = false;
            this.btnPreview.Location = new System.Drawing.Point(267, 458);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 10;
            this.btnPreview.Text = "预览";
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.palBatchEdit.Controls.Add(this.lblHelp);
            this.palBatchEdit.Controls.Add(this.lblEditCount);
            this.palBatchEdit.Controls.Add(this.lblEditMessage);
            this.palBatchEdit.Controls.Add(this.dgvSort);
            this.palBatchEdit.Controls.Add(this.lblTip);
            this.palBatchEdit.Controls.Add(this.tabCtlProductProperty);
            this.palBatchEdit.Controls.Add(this.myLabel1);
            this.palBatchEdit.Location = new System.Drawing.Point(7, 9);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 15;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(462, 169);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(139, 14);
            this.lblHelp.TabIndex = 30;
            this.lblHelp.TabStop = true;
            this.lblHelp.Text = "如何使用批量编辑属性？";
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHelp_LinkClicked);
            // 
            // lblEditCount
            // 
            this.lblEditCount.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblEditCount.Appearance.Options.UseForeColor = true;
            this.lblEditCount.Location = new System.Drawing.Point(1, 158);
            this.lblEditCount.Name = "lblEditCount";
            this.lblEditCount.Size = new System.Drawing.Size(0, 14);
            this.lblEditCount.TabIndex = 29;
            // 
            // lblEditMessage
            // 
            this.lblEditMessage.Appearance.ForeColor = System.Drawing.Color.DarkRed;
            this.lblEditMessage.Appearance.Options.UseForeColor = true;
            this.lblEditMessage.Location = new System.Drawing.Point(0, 423);
            this.lblEditMessage.Name = "lblEditMessage";
            this.lblEditMessage.Size = new System.Drawing.Size(0, 14);
            this.lblEditMessage.TabIndex = 28;
            // 
            // dgvSort
            // 
            this.dgvSort.AllowUserToAddRows = false;
            this.dgvSort.AllowUserToDeleteRows = false;
            this.dgvSort.AllowUserToResizeRows = false;
            this.dgvSort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSort.BackgroundColor = System.Drawing.SystemColors.Window;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSort.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvSort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sortName,
            this.sortId,
            this.productNum,
            this.look});
            this.dgvSort.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSort.Location = new System.Drawing.Point(5, 17);
            this.dgvSort.MultiSelect = false;
            this.dgvSort.Name = "dgvSort";
            this.dgvSort.RowHeadersVisible = false;
            this.dgvSort.RowTemplate.Height = 23;
            this.dgvSort.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSort.ShowCellToolTips = false;
            this.dgvSort.Size = new System.Drawing.Size(595, 134);
            this.dgvSort.TabIndex = 26;
            this.dgvSort.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSort_CellContentClick);
            // 
            // sortName
            // 
            this.sortName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.sortName.DataPropertyName = "sortName";
            this.sortName.FillWeight = 300F;
            this.sortName.HeaderText = "类目名称";
            this.sortName.Name = "sortName";
            this.sortName.ReadOnly = true;
            // 
            // sortId
            // 
            this.sortId.FillWeight = 88.32487F;
            this.sortId.HeaderText = "sortId";
            this.sortId.Name = "sortId";
            this.sortId.Visible = false;
            // 
            // productNum
            // 
            this.productNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.productNum.FillWeight = 142.514F;
            this.productNum.HeaderText = "商品数量";
            this.productNum.Name = "productNum";
            // 
            // look
            // 
            this.look.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            lookCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.look.DefaultCellStyle = lookCellStyle;
            this.look.FillWeight = 253.8071F;
            this.look.HeaderText = "查看商品";
            this.look.Name = "look";
            this.look.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // lblTip
            // 
            this.lblTip.Appearance.ForeColor = System.Drawing.Color.Brown;
            this.lblTip.Appearance.Options.UseForeColor = true;
            this.lblTip.Location = new System.Drawing.Point(11, 375);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(0, 14);
            this.lblTip.TabIndex = 24;
            // 
            // tabCtlProductProperty
            // 
            this.tabCtlProductProperty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCtlProductProperty.Location = new System.Drawing.Point(5, 188);
            this.tabCtlProductProperty.Name = "tabCtlProductProperty";
            this.tabCtlProductProperty.SelectedTabPage = this.tabPageBasicProperty;
            this.tabCtlProductProperty.Size = new System.Drawing.Size(602, 227);
            this.tabCtlProductProperty.TabIndex = 25;
            this.tabCtlProductProperty.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBasicProperty});
            // 
            // tabPageBasicProperty
            // 
            this.tabPageBasicProperty.Controls.Add(this.pnlBasicProperty);
            this.tabPageBasicProperty.Name = "tabPageBasicProperty";
            this.tabPageBasicProperty.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBasicProperty.Size = new System.Drawing.Size(593, 195);
            this.tabPageBasicProperty.Text = "基本属性";
            // 
            // pnlBasicProperty
            // 
            this.pnlBasicProperty.AutoSize = true;
            this.pnlBasicProperty.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlBasicProperty.AutoScroll = true;
            this.pnlBasicProperty.BackColor = System.Drawing.Color.White;
            this.pnlBasicProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasicProperty.Location = new System.Drawing.Point(3, 3);
            this.pnlBasicProperty.Name = "pnlBasicProperty";
            this.pnlBasicProperty.Size = new System.Drawing.Size(587, 189);
            this.pnlBasicProperty.TabIndex = 1;
            // 
            // myLabel1
            // 
            this.myLabel1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.myLabel1.Appearance.Options.UseForeColor = true;
            this.myLabel1.Location = new System.Drawing.Point(5, 2);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(564, 14);
            this.myLabel1.TabIndex = 27;
            this.myLabel1.Text = "请选择类目下的商品属性进行批量修改，单击保存。类目列表行背景为绿色表示此类目下商品属性已修改。";
            // 
            // PropertyPaipaiView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 490);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.lblGridInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertyPaipaiView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品属性";
            this.Load += new System.EventHandler(this.PropertyPaipaiView_Load);
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCtlProductProperty)).EndInit();
            this.tabCtlProductProperty.ResumeLayout(false);
            this.tabPageBasicProperty.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private System.Windows.Forms.Panel palBatchEdit;
        private System.Windows.Forms.LinkLabel lblHelp;
        private DevExpress.XtraEditors.LabelControl lblEditCount;
        private DevExpress.XtraEditors.LabelControl lblEditMessage;
        private System.Windows.Forms.DataGridView dgvSort;
        private DevExpress.XtraEditors.LabelControl lblTip;
        private DevExpress.XtraTab.XtraTabControl tabCtlProductProperty;
        private DevExpress.XtraTab.XtraTabPage tabPageBasicProperty;
        private System.Windows.Forms.Panel pnlBasicProperty;
        private DevExpress.XtraEditors.LabelControl myLabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortName;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortId;
        private System.Windows.Forms.DataGridViewTextBoxColumn productNum;
        private System.Windows.Forms.DataGridViewLinkColumn look;
    }
}
