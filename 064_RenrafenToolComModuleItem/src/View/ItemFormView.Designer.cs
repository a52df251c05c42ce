namespace Renrafen.Tool.ComModule.Item.View {
    partial class ItemFormView {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemFormView));
            this.palItemDetail = new DevExpress.XtraEditors.PanelControl();
            this.cmbShops = new System.Windows.Forms.ComboBox();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveToNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewLast = new DevExpress.XtraEditors.SimpleButton();
            this.lblErrMsg = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palItemDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // palItemDetail
            // 
            this.palItemDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palItemDetail.Location = new System.Drawing.Point(2, 34);
            this.palItemDetail.Name = "palItemDetail";
            this.palItemDetail.Size = new System.Drawing.Size(874, 487);
            this.palItemDetail.TabIndex = 0;
            // 
            // cmbShops
            // 
            this.cmbShops.Enabled = false;
            this.cmbShops.FormattingEnabled = true;
            this.cmbShops.Location = new System.Drawing.Point(45, 7);
            this.cmbShops.Name = "cmbShops";
            this.cmbShops.Size = new System.Drawing.Size(180, 20);
            this.cmbShops.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "网店";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(683, 529);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(94, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "保存";
            this.btnSave.ToolTip = "保存当前商品的详细信息";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(783, 529);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(88, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "关闭";
            this.btnClose.ToolTip = "关闭当前窗体。关闭时将不会保存商品信息";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSaveToNext
            // 
            this.btnSaveToNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveToNext.Location = new System.Drawing.Point(559, 529);
            this.btnSaveToNext.Name = "btnSaveToNext";
            this.btnSaveToNext.Size = new System.Drawing.Size(118, 23);
            this.btnSaveToNext.TabIndex = 5;
            this.btnSaveToNext.Text = "保存并打开下一条";
            this.btnSaveToNext.ToolTip = "保存当前商品信息后，再自动打开下一条商品的详细信息";
            this.btnSaveToNext.Click += new System.EventHandler(this.btnSaveToNext_Click);
            // 
            // btnViewNext
            // 
            this.btnViewNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewNext.Location = new System.Drawing.Point(106, 529);
            this.btnViewNext.Name = "btnViewNext";
            this.btnViewNext.Size = new System.Drawing.Size(96, 23);
            this.btnViewNext.TabIndex = 6;
            this.btnViewNext.Text = "查看下一条";
            this.btnViewNext.ToolTip = "打开并查看下一条商品的详细信息";
            this.btnViewNext.Click += new System.EventHandler(this.btnViewNext_Click);
            // 
            // btnViewLast
            // 
            this.btnViewLast.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnViewLast.Location = new System.Drawing.Point(4, 529);
            this.btnViewLast.Name = "btnViewLast";
            this.btnViewLast.Size = new System.Drawing.Size(96, 23);
            this.btnViewLast.TabIndex = 7;
            this.btnViewLast.Text = "查看上一条";
            this.btnViewLast.ToolTip = "打开并查看上一条商品的详细信息";
            this.btnViewLast.Click += new System.EventHandler(this.btnViewLast_Click);
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Appearance.Options.UseForeColor = true;
            this.lblErrMsg.AutoEllipsis = true;
            this.lblErrMsg.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblErrMsg.Location = new System.Drawing.Point(231, 10);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(640, 17);
            this.lblErrMsg.TabIndex = 8;
            this.lblErrMsg.Text = "当前商品信息不完整，修改修改：";
            // 
            // ItemFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 562);
            this.Controls.Add(this.lblErrMsg);
            this.Controls.Add(this.btnViewLast);
            this.Controls.Add(this.btnViewNext);
            this.Controls.Add(this.btnSaveToNext);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbShops);
            this.Controls.Add(this.palItemDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemFormView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品编辑";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItemFormView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.palItemDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl palItemDetail;
        private System.Windows.Forms.ComboBox cmbShops;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnSaveToNext;
        private DevExpress.XtraEditors.SimpleButton btnViewNext;
        private DevExpress.XtraEditors.SimpleButton btnViewLast;
        private DevExpress.XtraEditors.LabelControl lblErrMsg;
    }
}
