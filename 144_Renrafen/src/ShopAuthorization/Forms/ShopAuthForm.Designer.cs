// 类: 验证插件

using DevExpress.XtraEditors;

namespace ShopAuthorization.Forms
{
    partial class ShopAuthForm
    {
        private System.ComponentModel.IContainer components = null;
        private Renrafen.ToolBox.Controls.RenrafenLabel _acountLabel;
        private Renrafen.ToolBox.Controls.RenrafenLabel _shopNameLabel;
        private DevExpress.XtraEditors.TextEdit _acountTextBox;
        private DevExpress.XtraEditors.TextEdit _shopNameTextBox;
        private DevExpress.XtraEditors.LabelControl _shopNameNoticeLabel;
        private System.Windows.Forms.LinkLabel _applyAppLinkLabel;
        private DevExpress.XtraEditors.GroupControl operateOptionGroupControl;
        private Renrafen.ToolBox.Controls.RenrafenLabel _tokenLabel;
        private DevExpress.XtraEditors.SimpleButton _btnSave;
        private DevExpress.XtraEditors.SimpleButton _btnCancel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label _errMsg;
        private DevExpress.XtraEditors.SimpleButton _btnOpenBowserAndGAuth;
        private System.Windows.Forms.TextBox AuthCodeTB;
        private DevExpress.XtraEditors.SimpleButton _btnPasteAuthCode;
        private DevExpress.XtraEditors.LabelControl _accountNoticeLabel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopAuthForm));
            this._acountTextBox = new TextEdit();
            this._shopNameTextBox = new TextEdit();
            this._shopNameNoticeLabel = new DevExpress.XtraEditors.LabelControl();
            this._applyAppLinkLabel = new System.Windows.Forms.LinkLabel();
            this.operateOptionGroupControl = new DevExpress.XtraEditors.GroupControl();
            this._accountNoticeLabel1 = new DevExpress.XtraEditors.LabelControl();
            this._btnPasteAuthCode = new DevExpress.XtraEditors.SimpleButton();
            this.AuthCodeTB = new System.Windows.Forms.TextBox();
            this._btnOpenBowserAndGAuth = new DevExpress.XtraEditors.SimpleButton();
            this._errMsg = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this._btnSave = new DevExpress.XtraEditors.SimpleButton();
            this._btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this._tokenLabel = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this._acountLabel = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this._shopNameLabel = new Renrafen.ToolBox.Controls.RenrafenLabel();
            ((System.ComponentModel.ISupportInitialize)(this._acountTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._shopNameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateOptionGroupControl)).BeginInit();
            this.operateOptionGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _acountTextBox
            // 
            this._acountTextBox.Location = new System.Drawing.Point(85, 14);
            this._acountTextBox.Name = "_acountTextBox";
            this._acountTextBox.Size = new System.Drawing.Size(222, 21);
            this._acountTextBox.TabIndex = 3;
            this._acountTextBox.EditValueChanged += new System.EventHandler(this._acountTextBox_EditValueChanged);
            // 
            // _shopNameTextBox
            // 
            this._shopNameTextBox.Location = new System.Drawing.Point(86, 44);
            this._shopNameTextBox.Name = "_shopNameTextBox";
            this._shopNameTextBox.Size = new System.Drawing.Size(221, 21);
            this._shopNameTextBox.TabIndex = 4;
            // 
            // _shopNameNoticeLabel
            // 
            this._shopNameNoticeLabel.Location = new System.Drawing.Point(313, 47);
            this._shopNameNoticeLabel.Name = "labelControl21";
            this._shopNameNoticeLabel.Size = new System.Drawing.Size(86, 14);
            this._shopNameNoticeLabel.TabIndex = 5;
            this._shopNameNoticeLabel.Text = "如与淘宝店铺一致，不填；";
            // 
            // _applyAppLinkLabel
            // 
            this._applyAppLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this._applyAppLinkLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this._applyAppLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this._applyAppLinkLabel.Location = new System.Drawing.Point(315, 100);
            this._applyAppLinkLabel.Name = "__linklb";
            this._applyAppLinkLabel.Size = new System.Drawing.Size(94, 14);
            this._applyAppLinkLabel.TabIndex = 10;
            this._applyAppLinkLabel.TabStop = true;
            this._applyAppLinkLabel.Text = "我没有App授权";
            this._applyAppLinkLabel.Visible = false;
            this._applyAppLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._applyAppLink_LinkClicked);
            // 
            // operateOptionGroupControl
            // 
            this.operateOptionGroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.operateOptionGroupControl.Controls.Add(this._accountNoticeLabel1);
            this.operateOptionGroupControl.Controls.Add(this._btnPasteAuthCode);
            this.operateOptionGroupControl.Controls.Add(this.AuthCodeTB);
            this.operateOptionGroupControl.Controls.Add(this._btnOpenBowserAndGAuth);
            this.operateOptionGroupControl.Controls.Add(this._errMsg);
            this.operateOptionGroupControl.Controls.Add(this.pictureEdit1);
            this.operateOptionGroupControl.Controls.Add(this._tokenLabel);
            this.operateOptionGroupControl.Controls.Add(this._applyAppLinkLabel);
            this.operateOptionGroupControl.Controls.Add(this._acountLabel);
            this.operateOptionGroupControl.Controls.Add(this._shopNameLabel);
            this.operateOptionGroupControl.Controls.Add(this._acountTextBox);
            this.operateOptionGroupControl.Controls.Add(this._shopNameTextBox);
            this.operateOptionGroupControl.Controls.Add(this._shopNameNoticeLabel);
            this.operateOptionGroupControl.Location = new System.Drawing.Point(2, 0);
            this.operateOptionGroupControl.Name = "operateOptionGroupControl";
            this.operateOptionGroupControl.Size = new System.Drawing.Size(438, 233);
            this.operateOptionGroupControl.TabIndex = 11;
            // 
            // _accountNoticeLabel1
            // 
            this._accountNoticeLabel1.Location = new System.Drawing.Point(313, 17);
            this._accountNoticeLabel1.Name = "__accountNoticeLbl1";
            this._accountNoticeLabel1.Size = new System.Drawing.Size(108, 14);
            this._accountNoticeLabel1.TabIndex = 54;
            this._accountNoticeLabel1.Text = "淘宝登录账号，如xxx；";
            // 
            // _btnPasteAuthCode
            // 
            this._btnPasteAuthCode.Location = new System.Drawing.Point(313, 178);
            this._btnPasteAuthCode.Name = "_btnPasteAuthCode";
            this._btnPasteAuthCode.Size = new System.Drawing.Size(75, 23);
            this._btnPasteAuthCode.TabIndex = 53;
            this._btnPasteAuthCode.Text = "粘贴AuthCode";
            this._btnPasteAuthCode.Visible = false;
            this._btnPasteAuthCode.Click += new System.EventHandler(this._btnPasteAuthCode_Click);
            // 
            // AuthCodeTB
            // 
            this.AuthCodeTB.Location = new System.Drawing.Point(88, 74);
            this.AuthCodeTB.Multiline = true;
            this.AuthCodeTB.Name = "AuthCodeTB";
            this.AuthCodeTB.Size = new System.Drawing.Size(221, 127);
            this.AuthCodeTB.TabIndex = 52;
            this.AuthCodeTB.Visible = false;
            // 
            // _btnOpenBowserAndGAuth
            // 
            this._btnOpenBowserAndGAuth.Location = new System.Drawing.Point(313, 74);
            this._btnOpenBowserAndGAuth.Name = "_btnOpenBowserAndGAuth";
            this._btnOpenBowserAndGAuth.Size = new System.Drawing.Size(75, 23);
            this._btnOpenBowserAndGAuth.TabIndex = 51;
            this._btnOpenBowserAndGAuth.Text = "使用浏览器";
            this._btnOpenBowserAndGAuth.Visible = false;
            this._btnOpenBowserAndGAuth.Click += new System.EventHandler(this._btnOpenBowserAndGAuth_Click);
            // 
            // _errMsg
            // 
            this._errMsg.AutoSize = true;
            this._errMsg.ForeColor = System.Drawing.Color.Black;
            this._errMsg.Location = new System.Drawing.Point(86, 204);
            this._errMsg.Name = "_errMsg";
            this._errMsg.Size = new System.Drawing.Size(0, 14);
            this._errMsg.TabIndex = 41;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 232);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(438, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // _btnSave
            // 
            this._btnSave.Location = new System.Drawing.Point(261, 240);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(75, 23);
            this._btnSave.TabIndex = 12;
            this._btnSave.Text = "保存授权";
            this._btnSave.Click += new System.EventHandler(this._btnSave_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(347, 239);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 13;
            this._btnCancel.Text = "取消";
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _tokenLabel
            // 
            this._tokenLabel.Location = new System.Drawing.Point(23, 74);
            this._tokenLabel.Name = "__accountNoticeLabel2";
            this._tokenLabel.ShowSuffix = true;
            this._tokenLabel.Size = new System.Drawing.Size(53, 23);
            this._tokenLabel.SuffixColor = System.Drawing.Color.Red;
            this._tokenLabel.SuffixText = "*";
            this._tokenLabel.TabIndex = 11;
            this._tokenLabel.Text = "Token：";
            this._tokenLabel.Visible = false;
            // 
            // _acountLabel
            // 
            this._acountLabel.Location = new System.Drawing.Point(13, 17);
            this._acountLabel.Name = "_acountLabel";
            this._acountLabel.ShowSuffix = true;
            this._acountLabel.Size = new System.Drawing.Size(62, 14);
            this._acountLabel.SuffixColor = System.Drawing.Color.Red;
            this._acountLabel.SuffixText = "*";
            this._acountLabel.TabIndex = 1;
            this._acountLabel.Text = "登录账号：";
            // 
            // _shopNameLabel
            // 
            this._shopNameLabel.Location = new System.Drawing.Point(14, 47);
            this._shopNameLabel.Name = "_shopNameLabel";
            this._shopNameLabel.ShowSuffix = true;
            this._shopNameLabel.Size = new System.Drawing.Size(61, 14);
            this._shopNameLabel.SuffixColor = System.Drawing.Color.Red;
            this._shopNameLabel.SuffixText = "*";
            this._shopNameLabel.TabIndex = 2;
            this._shopNameLabel.Text = "店铺名称：";
            // 
            // ShopAuthForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 272);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this.operateOptionGroupControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 300);
            this.Name = "VerifyAppForm";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "授权";
            ((System.ComponentModel.ISupportInitialize)(this._acountTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._shopNameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.operateOptionGroupControl)).EndInit();
            this.operateOptionGroupControl.ResumeLayout(false);
            this.operateOptionGroupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
