/*
 * A modal dialog that asks the user to authorize an account and paste the resulting secret.
 * SSFXAuthViewShow fills in the labels and clears the secret box, then blocks in ShowDialog. The
 * OK and Cancel buttons close the dialog through their DialogResult, which decides whether the
 * typed secret is returned. The link opens the URL stored in its Tag in the default browser.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 1688分销授权对话框：打开授权地址，用户授权后把得到的密钥填入。
    /// </summary>
    public class SSFXAuthorizationView : XtraForm, ISSFXAuthorizationView
    {
        private LabelControl lblUser;
        private LinkLabel lnkAuthUrl;
        private LabelControl lblError;
        private LabelControl lblSecret;
        private TextBox txtSecret;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public SSFXAuthorizationView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblUser = new LabelControl();
            this.lnkAuthUrl = new LinkLabel();
            this.lblError = new LabelControl();
            this.lblSecret = new LabelControl();
            this.txtSecret = new TextBox();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();

            this.lblUser.Location = new Point(20, 15);
            this.lblUser.Size = new Size(400, 20);

            this.lnkAuthUrl.Location = new Point(20, 40);
            this.lnkAuthUrl.Size = new Size(400, 20);
            this.lnkAuthUrl.Text = "单击这里打开授权页面";
            this.lnkAuthUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAuthUrl_LinkClicked);

            this.lblError.Location = new Point(20, 65);
            this.lblError.Size = new Size(400, 20);
            this.lblError.ForeColor = Color.Red;

            this.lblSecret.Location = new Point(20, 95);
            this.lblSecret.Size = new Size(80, 20);
            this.lblSecret.Text = "授权密钥：";
            this.txtSecret.Location = new Point(100, 92);
            this.txtSecret.Size = new Size(320, 22);

            this.btnOk.Location = new Point(250, 130);
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.Text = "确定";
            this.btnOk.DialogResult = DialogResult.OK;

            this.btnCancel.Location = new Point(340, 130);
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lnkAuthUrl);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.lblSecret);
            this.Controls.Add(this.txtSecret);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(440, 175);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "分销授权";
            this.Name = "SSFXAuthorizationView";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 显示授权对话框（模态）；确定时 userSecret 为填入的密钥，否则为空
        /// </summary>
        public void SSFXAuthViewShow(string authUrl, string aliUser, string ifErrorMsg, out string userSecret)
        {
            this.lblUser.Text = "请为阿里巴巴帐号“" + aliUser + "”授权分销：";
            this.lnkAuthUrl.Tag = authUrl;
            // With no URL the link is disabled, so lnkAuthUrl_LinkClicked cannot run with an empty
            // Tag.
            this.lnkAuthUrl.Enabled = !string.IsNullOrEmpty(authUrl);
            this.lblError.Text = ifErrorMsg ?? string.Empty;
            this.txtSecret.Text = string.Empty;
            this.Icon = ToolServer.ToolBoxIcon;
            // Enter (AcceptButton) counts as OK. Cancel, Esc (CancelButton) or closing the window
            // returns an empty string, and an OK result returns the box text with surrounding
            // spaces trimmed.
            userSecret = this.ShowDialog() == DialogResult.OK ? this.txtSecret.Text.Trim() : string.Empty;
        }

        private void lnkAuthUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The URL is read back from the Tag that SSFXAuthViewShow set.
            UrlUtil.OpenUrlUseDefaultBrowser(DataConvert.ToString(this.lnkAuthUrl.Tag));
        }
    }
}
