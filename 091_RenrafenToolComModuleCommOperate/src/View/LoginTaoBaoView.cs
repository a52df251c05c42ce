/*
 * Opens a page in an embedded Chromium browser as a modal login dialog, and closes the dialog once
 * the main frame finishes loading a page whose URL lacks "login". Before the dialog is shown, four
 * picture-scope checkboxes are restored from user config. On that automatic close, the checked
 * ones are written back as a pipe-joined string. IsUpload only decides whether the notice panel is
 * shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using NetDimension.NanUI;
using Chromium.Event;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 淘宝登录
    /// </summary>
    public partial class LoginTaoBaoView : DevExpress.XtraEditors.XtraForm
    {
        public LoginTaoBaoView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public bool IsUpload { get; set; }

        /// <summary>
        /// 文档内容源
        /// </summary>
        public string DocumentSource { get; set; }

        private void LoginView_Load(object sender, EventArgs e)
        {
            TopMost = false;
        }
        public void ShowView(string url)
        {
            if (IsUpload)
            {
                palUploadMsg.Visible = true;
            }
            else
            {
                palUploadMsg.Visible = false;
            }
            DefaultSelectSChkInfo();
            // The handler is attached before LoadUrl so that the first navigation's end is caught;
            // ShowDialog then blocks until the handler or the user closes the form.
            webBrowser1.LoadHandler.OnLoadEnd += new CfxOnLoadEndEventHandler(LoadHandler_OnLoadEnd);
            webBrowser1.Chromium.LoadUrl(url);
            this.ShowDialog();
        }

        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            //这儿用来处理登录的
            if (e.Frame.IsMain)
            {
                string url = webBrowser1.Url.OriginalString;
                // The designer's initial about:blank load also ends here and must not count as a
                // finished login.
                if (url == "about:blank")
                {
                    return;
                }
                // Any main-frame URL without "login" (case-sensitive) counts as logged in; the
                // save and close are posted with BeginInvoke so they run on the form's thread.
                if (!url.Contains("login"))
                {
                    this.BeginInvoke(new Action(() =>
                    {
                        SaveShieldChkInfo();
                        this.Close();
                    }));
                }
            }
            
        }

        /// <summary>
        /// 设置默认选择状态
        /// </summary>
        private void DefaultSelectSChkInfo()
        {
            // The stored value looks like "MainPic|ContentPic". If it is missing or empty, the
            // designer defaults (all checked) stay as they are.
            string scheck = DataConvert.ToString(ToolServer.ConfigData.GetUserConfig("AppConfig", "ShieldCheck", "ItemPicShieldCheckInfo", ""));
            if (!string.IsNullOrEmpty(scheck))
            {
                this.chkMPic.Checked = scheck.Contains("MainPic");
                this.chkAttPic.Checked = scheck.Contains("AttrPic");
                this.chkConPic.Checked = scheck.Contains("ContentPic");
                this.chkMobilePic.Checked = scheck.Contains("MobilePic");
            }
        }

        /// <summary>
        /// 保存护盾选择的检测图范围
        /// </summary>
        private void SaveShieldChkInfo()
        {
            try
            {
                string scheck = string.Empty;
                if (this.chkMPic.Checked)
                {
                    scheck += "MainPic|";
                }
                if (this.chkAttPic.Checked)
                {
                    scheck += "AttrPic|";
                }
                if (this.chkConPic.Checked)
                {
                    scheck += "ContentPic|";
                }
                if (this.chkMobilePic.Checked)
                {
                    scheck += "MobilePic|";
                }
                // If nothing is checked, nothing is written, so the earlier selection persists.
                // For example, checking only main and mobile gives "MainPic|MobilePic|", which is
                // trimmed to "MainPic|MobilePic".
                if (!string.IsNullOrEmpty(scheck))
                {
                    scheck = scheck.TrimEnd(new char[] { '|' });
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ShieldCheck", "ItemPicShieldCheckInfo", scheck);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存护盾检测范围出错!" + ex);
            }
        }
        private void timer1_Tick(object sender, EventArgs e)
        {

        }
    }
}
