namespace Renrafen.ToolBox.View
{
    partial class ShopAmazonView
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopAmazonView));
            this.label5 = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.txtAppSecret = new DevExpress.XtraEditors.TextEdit();
            this.txtAppKey = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel4 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.lnkLinkToRenrafen = new System.Windows.Forms.LinkLabel();
            this.label3 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAwsSecret = new DevExpress.XtraEditors.TextEdit();
            this.renrafenLabel5 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lnkManualGetApi = new System.Windows.Forms.LinkLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtAcount = new DevExpress.XtraEditors.TextEdit();
            this.txtShopName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAwsSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(311, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(96, 14);
            this.label5.TabIndex = 16;
            this.label5.Text = "亚马逊接口的密钥";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(261, 239);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtAppSecret
            // 
            this.txtAppSecret.Location = new System.Drawing.Point(100, 176);
            this.txtAppSecret.Name = "txtAppSecret";
            this.txtAppSecret.Properties.PasswordChar = '*';
            this.txtAppSecret.Size = new System.Drawing.Size(209, 21);
            this.txtAppSecret.TabIndex = 14;
            // 
            // txtAppKey
            // 
            this.txtAppKey.Location = new System.Drawing.Point(100, 117);
            this.txtAppKey.Name = "txtAppKey";
            this.txtAppKey.Size = new System.Drawing.Size(209, 21);
            this.txtAppKey.TabIndex = 13;
            // 
            // renrafenLabel4
            // 
            this.renrafenLabel4.AutoSize = true;
            this.renrafenLabel4.Location = new System.Drawing.Point(55, 178);
            this.renrafenLabel4.Name = "renrafenLabel4";
            this.renrafenLabel4.ShowSuffix = true;
            this.renrafenLabel4.Size = new System.Drawing.Size(38, 14);
            this.renrafenLabel4.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel4.SuffixText = "*";
            this.renrafenLabel4.TabIndex = 12;
            this.renrafenLabel4.Text = "密钥*";
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.lnkLinkToRenrafen);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtAwsSecret);
            this.groupBox1.Controls.Add(this.renrafenLabel5);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtAppSecret);
            this.groupBox1.Controls.Add(this.txtAppKey);
            this.groupBox1.Controls.Add(this.renrafenLabel4);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.lnkManualGetApi);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Controls.Add(this.txtAcount);
            this.groupBox1.Controls.Add(this.txtShopName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 233);
            this.groupBox1.TabIndex = 14;
            // 
            // lnkLinkToRenrafen
            // 
            this.lnkLinkToRenrafen.AutoSize = true;
            this.lnkLinkToRenrafen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkLinkToRenrafen.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkLinkToRenrafen.Location = new System.Drawing.Point(97, 204);
            this.lnkLinkToRenrafen.Name = "lnkLinkToRenrafen";
            this.lnkLinkToRenrafen.Size = new System.Drawing.Size(151, 14);
            this.lnkLinkToRenrafen.TabIndex = 23;
            this.lnkLinkToRenrafen.TabStop = true;
            this.lnkLinkToRenrafen.Text = "不会填，我需要客服的协助";
            this.lnkLinkToRenrafen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLinkToRenrafen_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label3.Location = new System.Drawing.Point(194, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(239, 28);
            this.label3.TabIndex = 22;
            this.label3.Text = "单击本链接，将打开获取亚马逊接口的帮助您可以根据该帮助自行获取亚马逊接口";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 232);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(311, 150);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 14);
            this.label2.TabIndex = 19;
            this.label2.Text = "亚马逊接口的AWS密钥";
            // 
            // txtAwsSecret
            // 
            this.txtAwsSecret.Location = new System.Drawing.Point(100, 147);
            this.txtAwsSecret.Name = "txtAwsSecret";
            this.txtAwsSecret.Size = new System.Drawing.Size(209, 21);
            this.txtAwsSecret.TabIndex = 18;
            // 
            // renrafenLabel5
            // 
            this.renrafenLabel5.AutoSize = true;
            this.renrafenLabel5.Location = new System.Drawing.Point(6, 150);
            this.renrafenLabel5.Name = "renrafenLabel5";
            this.renrafenLabel5.ShowSuffix = true;
            this.renrafenLabel5.Size = new System.Drawing.Size(89, 14);
            this.renrafenLabel5.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel5.SuffixText = "*";
            this.renrafenLabel5.TabIndex = 17;
            this.renrafenLabel5.Text = "AWS访问密钥*";
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(29, 120);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 11;
            this.renrafenLabel3.Text = "卖家编号*";
            // 
            // lnkManualGetApi
            // 
            this.lnkManualGetApi.AutoSize = true;
            this.lnkManualGetApi.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkManualGetApi.Location = new System.Drawing.Point(97, 78);
            this.lnkManualGetApi.Name = "lnkManualGetApi";
            this.lnkManualGetApi.Size = new System.Drawing.Size(91, 14);
            this.lnkManualGetApi.TabIndex = 10;
            this.lnkManualGetApi.TabStop = true;
            this.lnkManualGetApi.Text = "获取亚马逊接口";
            this.lnkManualGetApi.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkManualGetApi_LinkClicked);
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(18, 14);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 1;
            this.renrafenLabel1.Text = "亚马逊账号*";
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(29, 43);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(62, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "网店名称*";
            // 
            // txtAcount
            // 
            this.txtAcount.Location = new System.Drawing.Point(100, 11);
            this.txtAcount.Name = "txtAcount";
            this.txtAcount.Size = new System.Drawing.Size(209, 21);
            this.txtAcount.TabIndex = 3;
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(100, 40);
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(209, 21);
            this.txtShopName.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(315, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "不多于30个字符";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(347, 238);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShopAmazonView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 272);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "ShopAmazonView";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "亚马逊网店配置";
            ((System.ComponentModel.ISupportInitialize)(this.txtAppSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAwsSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAcount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtShopName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl label5;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.TextEdit txtAppSecret;
        private DevExpress.XtraEditors.TextEdit txtAppKey;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel4;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private System.Windows.Forms.LinkLabel lnkManualGetApi;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.TextEdit txtAcount;
        private DevExpress.XtraEditors.TextEdit txtShopName;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.TextEdit txtAwsSecret;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel5;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl label3;
        private System.Windows.Forms.LinkLabel lnkLinkToRenrafen;
    }
}
