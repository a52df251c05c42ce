/*
 * A modal login dialog that gathers a user name, password and remember flag into a LoginAccount
 * and passes each login attempt to an ILoginPresenter. The caller sets ViewEntity and Presenter,
 * calls InitialView to fill the fields, then calls ShowViewUseDialog. Clicking the login button,
 * or pressing Return in the password box, copies the trimmed input into the account and calls
 * Presenter.OnLogin. The presenter answers with LoginSuc, which records success and closes the
 * form, or with LoginFail, which keeps the dialog open and shows the error. ShowViewUseDialog
 * returns the recorded result.
 */
namespace App.Login
{
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Business.Properties;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using App.Login.Presentation;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using Authentication;

    internal class LoginForm : XtraForm, ILoginView, IViewBase
    {
        // Methods
        public LoginForm()
        {
            this.loginSucceeded = false;
            this.viewEntity = null;
            this.components = null;
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        public LoginAccount ViewEntity
        {
            get =>
                this.viewEntity;
            set
            {
                this.viewEntity = value;
                // The property names come from the string table. ViewEntity must be assigned
                // before InitialView or ReadInput run, because both dereference it without a null
                // check.
                this.viewEntity.RelativePropertyToControl(Resources2.StringTable.GetText2(0x9b20), this.txtUserName);
                this.viewEntity.RelativePropertyToControl(Resources2.StringTable.GetText2(0x9b76), this.txtPassword);
            }
        }

        public ILoginPresenter Presenter
        {
            get =>
                this.presenter;
            set =>
                this.presenter = value;
        }

        /// <summary>
        /// ShowDialog blocks until the form closes. On success the form is disposed and its handle
        /// destroyed here, so the instance must not be shown again after this returns true. After a
        /// failed or cancelled dialog the form is left undisposed.
        /// </summary>
        public bool ShowViewUseDialog()
        {
            base.ShowDialog();
            if (this.loginSucceeded)
            {
                if (!(base.IsDisposed || base.Disposing))
                {
                    this.Dispose(true);
                }
                this.DestroyHandle();
            }
            return this.loginSucceeded;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.picHeader = new DevExpress.XtraEditors.PictureEdit();
            this.lnkLoginHelp = new DevExpress.XtraEditors.HyperLinkEdit();
            this.chkRemember = new DevExpress.XtraEditors.CheckEdit();
            this.lnkFindPassword = new DevExpress.XtraEditors.HyperLinkEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.lnkRegister = new DevExpress.XtraEditors.HyperLinkEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.picSafety = new DevExpress.XtraEditors.PictureEdit();
            this.lblSafety = new DevExpress.XtraEditors.LabelControl();
            this.lnkSafeKnowledge = new DevExpress.XtraEditors.HyperLinkEdit();
            this.lblToken = new DevExpress.XtraEditors.LabelControl();
            this.lnkToken = new DevExpress.XtraEditors.HyperLinkEdit();
            this.grpLogin = new DevExpress.XtraEditors.GroupControl();
            this.picSeparator = new DevExpress.XtraEditors.PictureEdit();
            ((ISupportInitialize)picHeader.Properties).BeginInit();
            ((ISupportInitialize)lnkLoginHelp.Properties).BeginInit();
            ((ISupportInitialize)chkRemember.Properties).BeginInit();
            ((ISupportInitialize)lnkFindPassword.Properties).BeginInit();
            ((ISupportInitialize)txtPassword.Properties).BeginInit();
            ((ISupportInitialize)lnkRegister.Properties).BeginInit();
            ((ISupportInitialize)txtUserName.Properties).BeginInit();
            ((ISupportInitialize)picSafety.Properties).BeginInit();
            ((ISupportInitialize)lnkSafeKnowledge.Properties).BeginInit();
            ((ISupportInitialize)lnkToken.Properties).BeginInit();
            ((ISupportInitialize)grpLogin).BeginInit();
            grpLogin.SuspendLayout();
            ((ISupportInitialize)picSeparator.Properties).BeginInit();
            base.SuspendLayout();
            picHeader.EditValue = Resources.Icon_Login;
            picHeader.Location = new Point(-1, 0);
            picHeader.Margin = new Padding(0);
            picHeader.Name = Resources2.StringTable.GetText2(0x14fe2);
            picHeader.Properties.Appearance.BackColor = Color.Transparent;
            picHeader.Properties.Appearance.Options.UseBackColor = true;
            picHeader.Properties.BorderStyle = BorderStyles.NoBorder;
            picHeader.Properties.ShowMenu = false;
            picHeader.Size = new Size(348, 45);
            picHeader.TabIndex = 0;
            lnkLoginHelp.Cursor = Cursors.Hand;
            lnkLoginHelp.EditValue = Resources2.StringTable.GetText2(0x15fe6);
            lnkLoginHelp.Location = new Point(245, 86);
            lnkLoginHelp.Name = Resources2.StringTable.GetText2(0x15ff8);
            lnkLoginHelp.Properties.Appearance.Options.UseFont = true;
            lnkLoginHelp.Properties.BorderStyle = BorderStyles.NoBorder;
            lnkLoginHelp.Properties.ButtonsStyle = BorderStyles.NoBorder;
            lnkLoginHelp.Properties.ReadOnly = true;
            lnkLoginHelp.Properties.UseParentBackground = true;
            lnkLoginHelp.Properties.Click += new EventHandler(this.lnkLoginHelp_Click);
            lnkLoginHelp.Size = new Size(91, 19);
            lnkLoginHelp.TabIndex = 7;
            chkRemember.Location = new Point(61, 85);
            chkRemember.Name = Resources2.StringTable.GetText2(0x16014);
            chkRemember.Properties.Caption = Resources2.StringTable.GetText2(0x1602e);
            chkRemember.Size = new Size(74, 19);
            chkRemember.TabIndex = 3;
            this.lnkFindPassword.Cursor = Cursors.Hand;
            this.lnkFindPassword.EditValue = Resources2.StringTable.GetText2(0x1603a);
            this.lnkFindPassword.Location = new Point(245, 50);
            this.lnkFindPassword.Name = Resources2.StringTable.GetText2(0x16046);
            this.lnkFindPassword.Properties.Appearance.Options.UseFont = true;
            this.lnkFindPassword.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lnkFindPassword.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.lnkFindPassword.Properties.ReadOnly = true;
            this.lnkFindPassword.Properties.UseParentBackground = true;
            this.lnkFindPassword.Properties.Click += new EventHandler(this.lnkFindPassword_Click);
            this.lnkFindPassword.Size = new Size(55, 19);
            this.lnkFindPassword.TabIndex = 6;
            this.txtPassword.Location = new Point(61, 47);
            this.txtPassword.Name = Resources2.StringTable.GetText2(0x1605e);
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new Size(178, 21);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.ToolTip = Resources2.StringTable.GetText2(0x16076);
            this.txtPassword.KeyDown += new KeyEventHandler(this.txtPassword_KeyDown);
            this.lblPassword.Location = new Point(24, 48);
            this.lblPassword.Name = Resources2.StringTable.GetText2(0xcdaa);
            this.lblPassword.Size = new Size(0x18, 14);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = Resources2.StringTable.GetText2(0x16090);
            this.btnLogin.Location = new Point(152, 77);
            this.btnLogin.Name = Resources2.StringTable.GetText2(0x16098);
            this.btnLogin.Size = new Size(0x57, 0x1f);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = Resources2.StringTable.GetText2(0x59d6);
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            this.lnkRegister.Cursor = Cursors.Hand;
            this.lnkRegister.EditValue = Resources2.StringTable.GetText2(0x160ac);
            this.lnkRegister.Location = new Point(245, 23);
            this.lnkRegister.Name = Resources2.StringTable.GetText2(0x160ba);
            this.lnkRegister.Properties.Appearance.Options.UseFont = true;
            this.lnkRegister.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lnkRegister.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.lnkRegister.Properties.ReadOnly = true;
            this.lnkRegister.Properties.UseParentBackground = true;
            this.lnkRegister.Properties.Click += new EventHandler(this.lnkRegister_Click);
            this.lnkRegister.Size = new Size(0x43, 0x13);
            this.lnkRegister.TabIndex = 5;
            this.txtUserName.Location = new Point(61, 20);
            this.txtUserName.Name = Resources2.StringTable.GetText2(0x160e4);
            this.txtUserName.Size = new Size(178, 21);
            this.txtUserName.TabIndex = 1;
            this.txtUserName.ToolTip = Resources2.StringTable.GetText2(0x160fe);
            this.lblUserName.Location = new Point(24, 21);
            this.lblUserName.Name = Resources2.StringTable.GetText2(0xce18);
            this.lblUserName.Size = new Size(0x18, 14);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = Resources2.StringTable.GetText2(0x16114);
            this.picSafety.EditValue = resources.GetObject(Resources2.StringTable.GetText2(0x1611c));
            this.picSafety.Location = new Point(7, 178);
            this.picSafety.Name = Resources2.StringTable.GetText2(0x1614a);
            this.picSafety.Properties.Appearance.BackColor = Color.Transparent;
            this.picSafety.Properties.Appearance.Options.UseBackColor = true;
            this.picSafety.Properties.BorderStyle = BorderStyles.NoBorder;
            this.picSafety.Properties.ShowMenu = false;
            this.picSafety.Properties.SizeMode = PictureSizeMode.Zoom;
            this.picSafety.Size = new Size(0x13, 0x13);
            this.picSafety.TabIndex = 8;
            this.lblSafety.Location = new Point(37, 183);
            this.lblSafety.Name = Resources2.StringTable.GetText2(0x14eae);
            this.lblSafety.Size = new Size(0x24, 14);
            this.lblSafety.TabIndex = 9;
            this.lblSafety.Text = Resources2.StringTable.GetText2(0x16164);
            this.lnkSafeKnowledge.Cursor = Cursors.Hand;
            this.lnkSafeKnowledge.EditValue = Resources2.StringTable.GetText2(0x1616e);
            this.lnkSafeKnowledge.Location = new Point(0x51, 179);
            this.lnkSafeKnowledge.Name = Resources2.StringTable.GetText2(0x1617a);
            this.lnkSafeKnowledge.Properties.Appearance.Options.UseFont = true;
            this.lnkSafeKnowledge.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lnkSafeKnowledge.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.lnkSafeKnowledge.Properties.ReadOnly = true;
            this.lnkSafeKnowledge.Properties.UseParentBackground = true;
            this.lnkSafeKnowledge.Properties.Click += new EventHandler(this.lnkSafeKnowledge_Click);
            this.lnkSafeKnowledge.Size = new Size(0x37, 0x13);
            this.lnkSafeKnowledge.TabIndex = 8;
            this.lblToken.Location = new Point(0x19, 0xcf);
            this.lblToken.Name = Resources2.StringTable.GetText2(0x14eec);
            this.lblToken.Size = new Size(0x30, 14);
            this.lblToken.TabIndex = 11;
            this.lblToken.Text = Resources2.StringTable.GetText2(0x1619e);
            this.lnkToken.Cursor = Cursors.Hand;
            this.lnkToken.EditValue = Resources2.StringTable.GetText2(0x5494);
            this.lnkToken.Location = new Point(0x51, 0xcb);
            this.lnkToken.Name = Resources2.StringTable.GetText2(0x161aa);
            this.lnkToken.Properties.Appearance.Options.UseFont = true;
            this.lnkToken.Properties.BorderStyle = BorderStyles.NoBorder;
            this.lnkToken.Properties.ButtonsStyle = BorderStyles.NoBorder;
            this.lnkToken.Properties.ReadOnly = true;
            this.lnkToken.Properties.UseParentBackground = true;
            this.lnkToken.Size = new Size(0xca, 0x13);
            this.lnkToken.TabIndex = 9;
            this.grpLogin.Appearance.BackColor = Color.Transparent;
            this.grpLogin.Appearance.Options.UseBackColor = true;
            this.grpLogin.BorderStyle = BorderStyles.NoBorder;
            grpLogin.Controls.Add(picSeparator);
            grpLogin.Controls.Add(lnkLoginHelp);
            grpLogin.Controls.Add(chkRemember);
            grpLogin.Controls.Add(lnkFindPassword);
            grpLogin.Controls.Add(txtPassword);
            grpLogin.Controls.Add(lblPassword);
            grpLogin.Controls.Add(btnLogin);
            grpLogin.Controls.Add(lnkRegister);
            grpLogin.Controls.Add(txtUserName);
            grpLogin.Controls.Add(lblUserName);
            grpLogin.Location = new Point(0, 46);
            grpLogin.Name = Resources2.StringTable.GetText2(0x161c2);
            grpLogin.ShowCaption = false;
            grpLogin.Size = new Size(347, 124);
            grpLogin.TabIndex = 1;
            this.picSeparator.Dock = DockStyle.Bottom;
            this.picSeparator.Location = new Point(0, 123);
            this.picSeparator.Name = Resources2.StringTable.GetText2(0x158aa);
            this.picSeparator.Properties.ShowMenu = false;
            this.picSeparator.Size = new Size(347, 1);
            this.picSeparator.TabIndex = 9;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(345, 230);
            base.Controls.Add(lnkToken);
            base.Controls.Add(lblToken);
            base.Controls.Add(lnkSafeKnowledge);
            base.Controls.Add(lblSafety);
            base.Controls.Add(picSafety);
            base.Controls.Add(grpLogin);
            base.Controls.Add(picHeader);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)resources.GetObject(Resources2.StringTable.GetText2(0xce6e));
            base.MaximizeBox = false;
            base.Name = Resources2.StringTable.GetText2(0x161d8);
            base.Padding = new Padding(3);
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Resources2.StringTable.GetText2(0x161ee);
            this.Load += new EventHandler(this.LoginForm_Load);
            VisibleChanged += new EventHandler(this.LoginForm_VisibleChanged);
            ((ISupportInitialize)picHeader.Properties).EndInit();
            ((ISupportInitialize)lnkLoginHelp.Properties).EndInit();
            ((ISupportInitialize)chkRemember.Properties).EndInit();
            ((ISupportInitialize)lnkFindPassword.Properties).EndInit();
            ((ISupportInitialize)txtPassword.Properties).EndInit();
            ((ISupportInitialize)lnkRegister.Properties).EndInit();
            ((ISupportInitialize)txtUserName.Properties).EndInit();
            ((ISupportInitialize)picSafety.Properties).EndInit();
            ((ISupportInitialize)lnkSafeKnowledge.Properties).EndInit();
            ((ISupportInitialize)lnkToken.Properties).EndInit();
            ((ISupportInitialize)grpLogin).EndInit();
            grpLogin.ResumeLayout(false);
            grpLogin.PerformLayout();
            ((ISupportInitialize)picSeparator.Properties).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void InitialView()
        {
            DevExpress.XtraEditors.TextEdit textEdit = this.txtUserName;
            textEdit.Text = this.ViewEntity.UserName;
            // The password is copied into its box only when the account reports it as remembered.
            // Otherwise the box keeps whatever text it already holds.
            this.chkRemember.Checked = this.ViewEntity.GetIsRemembered();
            if (this.ViewEntity.GetIsRemembered())
            {
                DevExpress.XtraEditors.TextEdit strPasswordText = this.txtPassword;
                strPasswordText.Text = this.ViewEntity.Password;
            }
            this.lnkToken.Text = this.ViewEntity.GetToken();
        }

        public void LoginFail()
        {
            // Resetting the flag means that if the user closes the window after a failed attempt,
            // ShowViewUseDialog returns false.
            this.loginSucceeded = false;
            ErrInfoShow.ShowError(this.ViewEntity);
        }

        public void LoginSuc()
        {
            // The flag must be set before Close. ShowDialog returns once the form closes, and
            // ShowViewUseDialog then reads the flag.
            this.loginSucceeded = true;
            base.Close();
        }

        /// <summary>
        /// Both fields are trimmed, so " bob " is stored as "bob". Leading and trailing spaces in a
        /// password are dropped as well.
        /// </summary>
        private void ReadInput()
        {
            this.ViewEntity.UserName = this.txtUserName.Text.Trim();
            this.ViewEntity.Password = this.txtPassword.Text.Trim();
            this.ViewEntity.SetIsRemembered(this.chkRemember.Checked);
        }

        private IContainer components;

        private PictureEdit picHeader;
        private LabelControl lblUserName;
        private TextEdit txtUserName;
        private HyperLinkEdit lnkRegister;
        private TextEdit txtPassword;
        private LabelControl lblPassword;
        private HyperLinkEdit lnkFindPassword;
        private CheckEdit chkRemember;
        private SimpleButton btnLogin;
        private HyperLinkEdit lnkLoginHelp;
        private PictureEdit picSafety;
        private LabelControl lblSafety;
        private HyperLinkEdit lnkSafeKnowledge;
        private LabelControl lblToken;
        private HyperLinkEdit lnkToken;
        private GroupControl grpLogin;
        private PictureEdit picSeparator;

        // Fields
        private bool loginSucceeded;
        private LoginAccount viewEntity;
        private ILoginPresenter presenter;

        #region 事件侦听
        private void btnLogin_Click(object sender, EventArgs e)
        {
            ReadInput();
            Presenter.OnLogin();
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key starts a login. Other keys are left to the text box.
            if (Keys.Return == e.KeyCode)
            {
                ReadInput();
                Presenter.OnLogin();
            }
        }

        private void lnkRegister_Click(object sender, EventArgs e)
        {
            Presenter.OnRegisterNewCount();
        }

        private void lnkFindPassword_Click(object sender, EventArgs e)
        {
            Presenter.OnFindPwd();
        }

        private void lnkLoginHelp_Click(object sender, EventArgs e)
        {
            Presenter.OnHowToDoWhenLoginFail();
        }

        private void lnkSafeKnowledge_Click(object sender, EventArgs e)
        {
            Presenter.OnSafeKnowledge();
        }

        private void WebSite_Click(object sender, EventArgs e)
        {
            Presenter.OnWebSite();
        }

        private void LoginForm_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Focus goes to the first empty field. When InitialView has already filled both the name
        /// and a remembered password, focus lands on the login button.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            if (!(this.txtUserName.Text.Length > 0))
            {
                this.txtUserName.Focus();
            }
            else if (!(this.txtPassword.Text.Length > 0))
            {
                this.txtPassword.Focus();
            }
            else
            {
                this.btnLogin.Focus();
            }
        }
        #endregion
    }
}
