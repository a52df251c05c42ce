/*
 * About dialog that shows the version code and the website text it is given, and opens that text
 * in the default browser when the link is clicked.
 */
namespace App.Usage.View
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 关于对话框：工具箱的版本号和网站地址（点击地址用默认浏览器打开）
    /// </summary>
    internal class UseDialogForm : XtraForm, IUseDialogView, IViewBase
    {
        private Label labelVersion;
        private LinkLabel linkWebSite;
        private Button buttonOk;

        public UseDialogForm()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Blocks until the dialog closes; both texts are set first, so the link opens exactly the
        /// URL passed here.
        /// </summary>
        public void ShowUseDialog(string toolBoxCode, string webSiteUrl)
        {
            this.labelVersion.Text = "版本号：" + toolBoxCode;
            this.linkWebSite.Text = webSiteUrl;
            this.ShowDialog();
        }

        private void LinkWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UrlUtil.OpenUrlUseDefaultBrowser(this.linkWebSite.Text);
        }

        /// <summary>
        /// buttonOk is both AcceptButton and CancelButton, so Enter and Esc both close the dialog
        /// with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelVersion = new Label();
            this.linkWebSite = new LinkLabel();
            this.buttonOk = new Button();
            this.SuspendLayout();

            this.labelVersion.Location = new Point(20, 20);
            this.labelVersion.Size = new Size(300, 20);

            this.linkWebSite.Location = new Point(20, 48);
            this.linkWebSite.Size = new Size(300, 20);
            this.linkWebSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkWebSite_LinkClicked);

            this.buttonOk.Location = new Point(235, 84);
            this.buttonOk.Size = new Size(85, 26);
            this.buttonOk.Text = "确定";
            this.buttonOk.DialogResult = DialogResult.OK;

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;
            this.ClientSize = new Size(340, 124);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.linkWebSite);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.ResumeLayout(false);
        }
    }
}
