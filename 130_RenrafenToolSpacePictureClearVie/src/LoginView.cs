/*
 * Shows a web page in a fixed-size dialog and closes itself once the browser leaves a login page.
 * ShowView wires up the browser handlers, navigates to the given URL and pumps messages until the
 * first Navigated event arrives. Only then does it show the form modally. While the dialog is
 * open, every document-title change checks the current URL and closes the form when that URL has
 * no "login" in it. Requests to open new windows are cancelled, so every page opens in this form's
 * browser.
 */
namespace Renrafen.Tool.SpacePictureClear.View
{
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Windows.Forms;

    public class LoginView : XtraForm
    {
        private IContainer components;
        private WebBrowser webBrowser1;
        private Timer timer1;
        /// <summary>
        /// Set true just before ShowView's wait loop starts and cleared by webBrowser1_Navigated;
        /// the loop polls this flag.
        /// </summary>
        private bool loading;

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
            this.components = new Container();
            this.webBrowser1 = new WebBrowser();
            this.timer1 = new Timer(this.components);
            base.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(0x175, 0x16c);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x175, 0x16c);
            base.Controls.Add(this.webBrowser1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "LoginView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录淘宝店铺";
            base.Load += new EventHandler(this.LoginView_Load);
            base.ResumeLayout(false);
        }

        public LoginView()
        {
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        private void LoginView_Load(object sender, EventArgs e)
        {
            base.TopMost = false;
        }

        /// <summary>
        /// Attached to DocumentTitleChanged in ShowView, so the check runs on each title change,
        /// for example after a redirect away from the login page.
        /// </summary>
        private void myWebBrowser_LoginCompleted(object sender, EventArgs e)
        {
            if (!this.webBrowser1.Url.ToString().Contains("login"))
            {
                base.Close();
            }
        }

        public void ShowView(string url)
        {
            this.webBrowser1.ScrollBarsEnabled = true;
            this.webBrowser1.ScriptErrorsSuppressed = true;
            // Handlers are added on each ShowView call, so a second call on the same instance
            // registers them twice.
            this.webBrowser1.DocumentTitleChanged += new EventHandler(this.myWebBrowser_LoginCompleted);
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.Navigate(url, null, Encoding.Default.GetBytes(""), "Content-Type:text/html;charset=GBK");
            this.loading = true;
            // Application.DoEvents lets the Navigated event be delivered while this loop spins;
            // ShowDialog is reached only after loading is cleared.
            while (true)
            {
                if (!this.loading)
                {
                    break;
                }
                Application.DoEvents();
            }
            // Blocks until the form closes, either through the user or through
            // myWebBrowser_LoginCompleted.
            DialogResult result = base.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                this.webBrowser1.Url.ToString().Contains("login");
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.loading = false;
        }

        /// <summary>
        /// Cancelling keeps pop-ups from opening in a separate browser window.
        /// </summary>
        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public string DocumentSource { get; set; }
    }
}
