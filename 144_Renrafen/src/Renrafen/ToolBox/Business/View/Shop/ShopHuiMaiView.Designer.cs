namespace Renrafen.ToolBox.Business.View.Shop
{
    partial class ShopHuiMaiView
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopVDianView));
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.renrafenLabel5 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lblAuthcodeInfo = new DevExpress.XtraEditors.LabelControl();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(92, 79);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(215, 21);
            this.txtAcount.TabIndex = 1;
            this.txtAcount.EditValueChanged += new System.EventHandler(this.txtAcount_EditValueChanged);
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(92, 135);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(214, 21);
            this.txtShopName.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.renrafenLabel5);
            this.groupBox1.Controls.Add(this.renrafenLabel4);
            this.groupBox1.Controls.Add(this.labelControl1);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(445, 255);
            this.groupBox1.TabIndex = 11;
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(22, 141);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = true;
            this.renrafenLabel5.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "*";
            this.renrafenLabel5.TabIndex = 1;
            this.renrafenLabel5.Text = "店铺编号*";
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(22, 81);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = true;
            this.renrafenLabel4.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "*";
            this.renrafenLabel4.TabIndex = 1;
            this.renrafenLabel4.Text = "慧卖账号*";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(316, 81);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "输入微店帐号";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 255);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.PictureAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(445, 0);
            this.pictureEdit1.TabIndex = 17;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(285, 274);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(371, 273);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblAuthcodeInfo
            // 
            this.lblAuthcodeInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAuthcodeInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblAuthcodeInfo.Appearance.Options.UseFont = true;
            this.lblAuthcodeInfo.Appearance.Options.UseForeColor = true;
            this.lblAuthcodeInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAuthcodeInfo.Location = new System.Drawing.Point(39, 277);
            this.lblAuthcodeInfo.Name = "lblAuthcodeInfo";
            this.lblAuthcodeInfo.Size = new System.Drawing.Size(197, 19);
            this.lblAuthcodeInfo.TabIndex = 24;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(316, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "输入店铺编号";
            // 
            // ShopHuiMaiView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(451, 306);
            this.Controls.Add(this.lblAuthcodeInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopVDianView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "慧卖配置";
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel4;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel5;
        private DevExpress.XtraEditors.LabelControl lblAuthcodeInfo;
        private DevExpress.XtraEditors.LabelControl label1;
    }
}
