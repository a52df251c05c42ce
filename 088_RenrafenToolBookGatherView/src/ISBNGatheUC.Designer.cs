namespace Renrafen.Tool.BookGather.View
{
    partial class ISBNGatheUC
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle isbnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle deleteCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkClearList = new System.Windows.Forms.LinkLabel();
            this.btnAddBIsbn = new DevExpress.XtraEditors.SimpleButton();
            this.dgvISBNBooksList = new System.Windows.Forms.DataGridView();
            this.BookISBN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.delete = new System.Windows.Forms.DataGridViewLinkColumn();
            this.linkGatheSet = new System.Windows.Forms.LinkLabel();
            this.lab_sourceOrder = new System.Windows.Forms.Label();
            this.txtBISBN = new DevExpress.XtraEditors.TextEdit();
            this.lnkCreateShop = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblUseType = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvISBNBooksList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBISBN.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.groupBox1.Controls.Add(this.linkClearList);
            this.groupBox1.Controls.Add(this.btnAddBIsbn);
            this.groupBox1.Controls.Add(this.dgvISBNBooksList);
            this.groupBox1.Controls.Add(this.linkGatheSet);
            this.groupBox1.Controls.Add(this.lab_sourceOrder);
            this.groupBox1.Controls.Add(this.txtBISBN);
            this.groupBox1.Controls.Add(this.lnkCreateShop);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblUseType);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(575, 496);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "按ISBN采集";
            // 
            // linkClearList
            // 
            this.linkClearList.AutoSize = true;
            this.linkClearList.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkClearList.Location = new System.Drawing.Point(499, 60);
            this.linkClearList.Name = "linkClearList";
            this.linkClearList.Size = new System.Drawing.Size(55, 14);
            this.linkClearList.TabIndex = 48;
            this.linkClearList.TabStop = true;
            this.linkClearList.Text = "清空列表";
            this.linkClearList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClearList_LinkClicked);
            // 
            // btnAddBIsbn
            // 
            this.btnAddBIsbn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnAddBIsbn.Location = new System.Drawing.Point(169, 56);
            this.btnAddBIsbn.Name = "btnAddBIsbn";
            this.btnAddBIsbn.Size = new System.Drawing.Size(86, 23);
            this.btnAddBIsbn.TabIndex = 45;
            this.btnAddBIsbn.Text = "添加";
            this.btnAddBIsbn.Click += new System.EventHandler(this.btnAddBIsbn_Click);
            // 
            // dgvISBNBooksList
            // 
            this.dgvISBNBooksList.AllowUserToAddRows = false;
            this.dgvISBNBooksList.AllowUserToDeleteRows = false;
            this.dgvISBNBooksList.AllowUserToResizeRows = false;
            this.dgvISBNBooksList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvISBNBooksList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvISBNBooksList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvISBNBooksList.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvISBNBooksList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvISBNBooksList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.BookISBN,
            this.delete});
            this.dgvISBNBooksList.Location = new System.Drawing.Point(23, 93);
            this.dgvISBNBooksList.Name = "dgvISBNBooksList";
            this.dgvISBNBooksList.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Tahoma", 9F);
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvISBNBooksList.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvISBNBooksList.RowHeadersWidth = 60;
            this.dgvISBNBooksList.RowTemplate.Height = 23;
            this.dgvISBNBooksList.Size = new System.Drawing.Size(532, 327);
            this.dgvISBNBooksList.TabIndex = 43;
            this.dgvISBNBooksList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvISBNBooksList_CellMouseDown);
            // 
            // BookISBN
            // 
            isbnCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.BookISBN.DefaultCellStyle = isbnCellStyle;
            this.BookISBN.HeaderText = "ISBN";
            this.BookISBN.MinimumWidth = 70;
            this.BookISBN.Name = "BookISBN";
            this.BookISBN.ReadOnly = true;
            this.BookISBN.Width = 340;
            // 
            // delete
            // 
            deleteCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.delete.DefaultCellStyle = deleteCellStyle;
            this.delete.HeaderText = "操作";
            this.delete.MinimumWidth = 30;
            this.delete.Name = "delete";
            this.delete.ReadOnly = true;
            this.delete.Text = "";
            this.delete.Width = 130;
            // 
            // linkGatheSet
            // 
            this.linkGatheSet.AutoSize = true;
            this.linkGatheSet.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.linkGatheSet.Location = new System.Drawing.Point(351, 450);
            this.linkGatheSet.Name = "linkGatheSet";
            this.linkGatheSet.Size = new System.Drawing.Size(55, 14);
            this.linkGatheSet.TabIndex = 42;
            this.linkGatheSet.TabStop = true;
            this.linkGatheSet.Text = "重新设置";
            this.linkGatheSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkGatheSet_LinkClicked);
            // 
            // lab_sourceOrder
            // 
            this.lab_sourceOrder.AutoSize = true;
            this.lab_sourceOrder.Location = new System.Drawing.Point(21, 450);
            this.lab_sourceOrder.Name = "lab_sourceOrder";
            this.lab_sourceOrder.Size = new System.Drawing.Size(279, 14);
            this.lab_sourceOrder.TabIndex = 41;
            this.lab_sourceOrder.Text = "平台采集顺序：1.当当 2.亚马逊 3.京东 4.新华文轩";
            // 
            // txtBISBN
            // 
            this.txtBISBN.EditValue = "";
            this.txtBISBN.Location = new System.Drawing.Point(25, 57);
            this.txtBISBN.Name = "txtBISBN";
            this.txtBISBN.Size = new System.Drawing.Size(138, 21);
            this.txtBISBN.TabIndex = 39;
            this.txtBISBN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBISBN_KeyPress);
            // 
            // lnkCreateShop
            // 
            this.lnkCreateShop.AutoSize = true;
            this.lnkCreateShop.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkCreateShop.Location = new System.Drawing.Point(426, 25);
            this.lnkCreateShop.Name = "lnkCreateShop";
            this.lnkCreateShop.Size = new System.Drawing.Size(79, 14);
            this.lnkCreateShop.TabIndex = 33;
            this.lnkCreateShop.TabStop = true;
            this.lnkCreateShop.Text = "扫码优惠套餐";
            this.lnkCreateShop.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(269, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "需要扫码枪？你还可以购买";
            this.label1.Visible = false;
            // 
            // lblUseType
            // 
            this.lblUseType.AutoSize = true;
            this.lblUseType.Location = new System.Drawing.Point(22, 25);
            this.lblUseType.Name = "lblUseType";
            this.lblUseType.Size = new System.Drawing.Size(181, 14);
            this.lblUseType.TabIndex = 31;
            this.lblUseType.Text = "请输入ISBN,支持条码枪扫码输入";
            // 
            // ISBNGatheUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ISBNGatheUC";
            this.Size = new System.Drawing.Size(575, 502);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ISBNGatheUC_Paint);
            this.SizeChanged += new System.EventHandler(this.ISBNGatheUC_SizeChanged);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvISBNBooksList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBISBN.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblUseType;
        private DevExpress.XtraEditors.TextEdit txtBISBN;
        private System.Windows.Forms.LinkLabel lnkCreateShop;
        private System.Windows.Forms.LinkLabel linkGatheSet;
        private System.Windows.Forms.Label lab_sourceOrder;
        private System.Windows.Forms.DataGridView dgvISBNBooksList;
        private DevExpress.XtraEditors.SimpleButton btnAddBIsbn;
        private System.Windows.Forms.LinkLabel linkClearList;
        private System.Windows.Forms.DataGridViewTextBoxColumn BookISBN;
        private System.Windows.Forms.DataGridViewLinkColumn delete;
    }
}
