namespace ShopEditing
{
    partial class ShopEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopEditForm));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.pnlMain = new DevExpress.XtraEditors.GroupControl();
            this.bntMessage = new DevExpress.XtraEditors.SimpleButton();
            this.lblTag2 = new System.Windows.Forms.Label();
            this.lklHowGetToken = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPaste = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetFRBToken = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.textEdit1 = new System.Windows.Forms.TextBox();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.labelControl1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.textEdit_Acount = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_ShopName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlShopName = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.labelMainTips = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Acount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ShopName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(348, 301);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 29);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.bntMessage);
            this.pnlMain.Controls.Add(this.lblTag2);
            this.pnlMain.Controls.Add(this.lklHowGetToken);
            this.pnlMain.Controls.Add(this.label1);
            this.pnlMain.Controls.Add(this.btnPaste);
            this.pnlMain.Controls.Add(this.btnGetFRBToken);
            this.pnlMain.Controls.Add(this.label4);
            this.pnlMain.Controls.Add(this.textEdit1);
            this.pnlMain.Controls.Add(this.renrafenLabel3);
            this.pnlMain.Controls.Add(this.labelControl1);
            this.pnlMain.Controls.Add(this.renrafenLabel2);
            this.pnlMain.Controls.Add(this.renrafenLabel1);
            this.pnlMain.Controls.Add(this.textEdit_Acount);
            this.pnlMain.Controls.Add(this.textEdit_ShopName);
            this.pnlMain.Controls.Add(this.labelControlShopName);
            this.pnlMain.Location = new System.Drawing.Point(3, 0);
            this.pnlMain.Margin = new System.Windows.Forms.Padding(4);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(584, 291);
            this.pnlMain.TabIndex = 14;
            // 
            // bntMessage
            // 
            this.bntMessage.Location = new System.Drawing.Point(405, 118);
            this.bntMessage.Margin = new System.Windows.Forms.Padding(4);
            this.bntMessage.Name = "bntMessage";
            this.bntMessage.Size = new System.Drawing.Size(137, 29);
            this.bntMessage.TabIndex = 18;
            this.bntMessage.Text = "客服热线";
            this.bntMessage.Click += new System.EventHandler(this.bntMessage_Click);
            // 
            // lblTag2
            // 
            this.lblTag2.AutoSize = true;
            this.lblTag2.Location = new System.Drawing.Point(405, 96);
            this.lblTag2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTag2.Name = "lblTag2";
            this.lblTag2.Size = new System.Drawing.Size(111, 18);
            this.lblTag2.TabIndex = 17;
            this.lblTag2.Text = "有疑问请联系:";
            // 
            // lklHowGetToken
            // 
            this.lklHowGetToken.AutoSize = true;
            this.lklHowGetToken.Location = new System.Drawing.Point(407, 222);
            this.lklHowGetToken.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lklHowGetToken.Name = "lklHowGetToken";
            this.lklHowGetToken.Size = new System.Drawing.Size(143, 18);
            this.lklHowGetToken.TabIndex = 19;
            this.lklHowGetToken.TabStop = true;
            this.lklHowGetToken.Text = "查看设置图文教程";
            this.lklHowGetToken.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lklHowGetToken_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(131, 254);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(126, 18);
            this.label1.TabIndex = 18;
            this.label1.Text = "跳转到授权官网";
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(275, 249);
            this.btnPaste.Margin = new System.Windows.Forms.Padding(4);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(120, 29);
            this.btnPaste.TabIndex = 17;
            this.btnPaste.Text = "粘贴授权token";
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // btnGetFRBToken
            // 
            this.btnGetFRBToken.Location = new System.Drawing.Point(405, 192);
            this.btnGetFRBToken.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetFRBToken.Name = "btnGetFRBToken";
            this.btnGetFRBToken.Size = new System.Drawing.Size(137, 29);
            this.btnGetFRBToken.TabIndex = 16;
            this.btnGetFRBToken.Text = "如何获取token";
            this.btnGetFRBToken.Click += new System.EventHandler(this.btnGetFRBToken_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(408, 171);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(126, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "该值无需修改";
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(135, 90);
            this.textEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.textEdit1.Multiline = true;
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.PasswordChar = '*';
            this.textEdit1.Size = new System.Drawing.Size(259, 150);
            this.textEdit1.TabIndex = 8;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(28, 94);
            this.renrafenLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(91, 18);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 7;
            this.renrafenLabel3.Text = "授权token：";
            // 
            // labelControl1
            // 
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelControl1.Location = new System.Drawing.Point(0, 290);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Properties.ShowMenu = false;
            this.labelControl1.Size = new System.Drawing.Size(584, 1);
            this.labelControl1.TabIndex = 6;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(33, 21);
            this.renrafenLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(83, 18);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 1;
            this.renrafenLabel2.Text = "登录账号：";
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(40, 60);
            this.renrafenLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(76, 18);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 2;
            this.renrafenLabel1.Text = "店铺别名：";
            // 
            // textEdit_Acount
            // 
            this.textEdit_Acount.Location = new System.Drawing.Point(133, 16);
            this.textEdit_Acount.Margin = new System.Windows.Forms.Padding(4);
            this.textEdit_Acount.Name = "textEdit_Acount";
            this.textEdit_Acount.Size = new System.Drawing.Size(261, 25);
            this.textEdit_Acount.TabIndex = 3;
            this.textEdit_Acount.EditValueChanged += new System.EventHandler(this.textEdit_Acount_EditValueChanged);
            // 
            // textEdit_ShopName
            // 
            this.textEdit_ShopName.Location = new System.Drawing.Point(135, 52);
            this.textEdit_ShopName.Margin = new System.Windows.Forms.Padding(4);
            this.textEdit_ShopName.Name = "textEdit_ShopName";
            this.textEdit_ShopName.Size = new System.Drawing.Size(260, 25);
            this.textEdit_ShopName.TabIndex = 4;
            // 
            // labelControlShopName
            // 
            this.labelControlShopName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlShopName.Location = new System.Drawing.Point(403, 56);
            this.labelControlShopName.Margin = new System.Windows.Forms.Padding(4);
            this.labelControlShopName.Name = "labelControlShopName";
            this.labelControlShopName.Size = new System.Drawing.Size(115, 18);
            this.labelControlShopName.TabIndex = 5;
            this.labelControlShopName.Text = "仅供软件内识别";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(463, 300);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 29);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelMainTips
            // 
            this.labelMainTips.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.labelMainTips.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelMainTips.Appearance.Options.UseFont = true;
            this.labelMainTips.Appearance.Options.UseForeColor = true;
            this.labelMainTips.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelMainTips.Location = new System.Drawing.Point(33, 302);
            this.labelMainTips.Margin = new System.Windows.Forms.Padding(4);
            this.labelMainTips.Name = "labelMainTips";
            this.labelMainTips.Size = new System.Drawing.Size(263, 24);
            this.labelMainTips.TabIndex = 17;
            this.labelMainTips.Text = "* 由于授权的局限性，您必须对授权过的店铺重新授权";
            // 
            // AddEditAccount_YouZan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 334);
            this.Controls.Add(this.labelMainTips);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(598, 367);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 367);
            this.Name = "AddEditAccount_YouZan";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑店铺 - 有赞平台";
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Acount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_ShopName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.GroupControl pnlMain;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;

        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private DevExpress.XtraEditors.TextEdit textEdit_Acount;
        private DevExpress.XtraEditors.TextEdit textEdit_ShopName;
        private DevExpress.XtraEditors.LabelControl labelControlShopName;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelMainTips;
        private DevExpress.XtraEditors.PictureEdit labelControl1;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private System.Windows.Forms.TextBox textEdit1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton btnGetFRBToken;
        private DevExpress.XtraEditors.SimpleButton btnPaste;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lklHowGetToken;
        private DevExpress.XtraEditors.SimpleButton bntMessage;
        private System.Windows.Forms.Label lblTag2;

    }
}
