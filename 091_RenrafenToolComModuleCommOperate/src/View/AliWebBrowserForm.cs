/*
 * Hosts a Chromium-based NanUI browser that loads pages and hands their rendered HTML back to
 * callers. A caller runs Navigate with a start address and a list of target addresses. When the
 * main frame finishes loading, LoadHandler_OnLoadEnd reads the DOM text, skips blank, login and
 * spider pages, and stores the text in DocumentSource. It then raises NavigatedToAimUrl for the
 * first target whose parameter-free address appears inside the loaded one. Load-end handling is
 * wired only by the two-argument constructor, and closing the form disposes the browser.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Chromium;
using Chromium.Event;
using Chromium.WebBrowser;
using DevExpress.XtraEditors;
using NetDimension.NanUI;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 阿里分析时用到的浏览器
    /// </summary>
    public partial class AliWebBrowserForm : XtraForm
    {
        /// <summary>
        /// 该窗口中的浏览器是否是该窗口创建的
        /// </summary>
        private bool _wbIsCreateInCurForm = false;

        private Control _lastParent = null;

        private IList<string> _aimUrls = null;

        /// <summary>
        /// Raised at most once per load end, for the first matching target.
        /// </summary>
        public event AliNavigatedToAimUrlEventHandler NavigatedToAimUrl;

        public AliWebBrowserForm()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public AliWebBrowserForm(WebBrowserControl wb,string info)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = info;

            //添加事件：方便分析页面加载完成后的事件触发
            browser.LoadHandler.OnLoadEnd += new CfxOnLoadEndEventHandler(LoadHandler_OnLoadEnd);

            //解决错误：建立连接失败
            this.TopMost = true; 

            // TopMost is set true here and switched back off in the Load handler, so the form only
            // starts on top.
            this.Load += AliWebBrowserForm_Load;
            this.FormClosing += AliWebBrowserForm_FormClosing;
            DocumentSource = string.Empty;
        }

        /// <summary>
        /// The browser is released as soon as closing starts, even if other code still holds it
        /// through WB.
        /// </summary>
        void AliWebBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (browser != null)
            {
                browser.Dispose();
            }
        }

        void AliWebBrowserForm_Load(object sender, EventArgs e)
        {
            //防止窗口置顶影响其他登录窗口的操作
            this.TopMost = false;
        }

        /// <summary>
        /// 通过Url加载资源
        /// </summary>
        /// <param name="url"></param>
        public void Navigate(string url,string refer,IList<string> aimUrls)
        {
            // A null or empty url is ignored without clearing the previous source or targets.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                // Clearing the source and replacing the targets before loading means the next load
                // end is compared only against this call's targets. DocumentSource also stays
                // empty until a page passes the filters.
                DocumentSource = string.Empty;
                _aimUrls = aimUrls;
               
                browser.LoadUrl(url);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                XtraMessageBox.Show("请输入正确的网页地址");
            }

        }

        /// <summary>
        /// 浏览器加载完成时触发该事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadHandler_OnLoadEnd(object sender, CfxOnLoadEndEventArgs e)
        {
            // Sub-frame loads are ignored; only the main frame's completion is processed.
            if (e.Frame.IsMain)
            {
                string url = browser.Url.OriginalString;
                // The initial about:blank page set in InitializeComponent ends here, so _aimUrls,
                // which may still be null, is not touched before Navigate runs.
                if(url=="about:blank")
                {
                    return;
                }
                string resourceText = new CefDomHelper().VisitDom(browser.Chromium);
                if (string.IsNullOrEmpty(resourceText))
                {
                    return;
                }
                HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
                document.LoadHtml(resourceText);
                if (document == null)
                {
                    return;
                }
                // Parameters are stripped before the login and spider checks, so only the
                // remaining part of the address is tested.
                url = UrlUtil.RemoveParmFromUrl(url);

                #region 根据特殊网址在实际接口未调用前排除该地址禁止获取源代码
                if (url.IndexOf("login", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    //淘宝登陆界面,防止阿里分析打开后的登陆界面时get_purse_UserInfoTop.do也获取到源代码
                    return;
                }
                if (url.IndexOf("spider", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    //google搜索引擎网页源代码：系统代码:catId='20'; catName='男鞋';
                    return;
                }
                #endregion

                DocumentSource = resourceText;

                // Requires a non-null target list from Navigate. Each target is stripped of
                // parameters and matched as a case-insensitive substring found anywhere in the
                // loaded address.
                for (int i = 0; i < _aimUrls.Count; i++)
                {
                    url = UrlUtil.RemoveParmFromUrl(url);
                    // 新版阿里分析
                    if (url.IndexOf(UrlUtil.RemoveParmFromUrl(_aimUrls[i]), StringComparison.OrdinalIgnoreCase) >= 0)
                    {              
                        if (NavigatedToAimUrl != null)
                        {
                            //如果不为空，则触发了宝贝窗口中注册的，阿里分析在加载完成指定页面后的事件的后续
                            NavigatedToAimUrl(new AliNavigatedToUrlEventArgs(url, _aimUrls[i],DocumentSource));
                            // The break sits inside the subscriber check, so with no subscriber
                            // the loop scans every target without raising anything.
                            break;
                        }
                    }
                }
            }
        }

        private void myWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        public WebBrowserControl WB
        {
            get
            {
                return browser;
            }
        }

        /// <summary>
        /// Closes the form when the browser handle goes away, but not while the form is already
        /// disposing.
        /// </summary>
        private void myWebBrowser_HandleDestroyed(object sender, EventArgs e)
        {
            if (!this.Disposing)
            {
                this.Close();
            }
        }

        public string DocumentSource { get; set; }
        
        /// <summary>
        /// 在创建纯属于当前窗口的webbrowser是需要清理资源
        /// </summary>
        /// <param name="wb"></param>
        /// <returns></returns>
        private WebBrowserControl BuildWB(WebBrowserControl wb)
        {
            // Makes the given browser, or a new one when null, the form's filling child. It
            // records whether the control was created here and what its previous parent was, then
            // detaches it from that parent before reparenting.
            if (wb == null)
            {
                wb = new WebBrowserControl();
                _wbIsCreateInCurForm = true;
                _lastParent = null;
            }
            else
            {
                _wbIsCreateInCurForm = false;
                _lastParent = wb.Parent;
            }
            if (wb.Parent != null)
            { //计算前做解除父子关系
                wb.Parent = null;
            }

            wb.Parent = this;
            wb.Dock = DockStyle.Fill;
            wb.Location = new System.Drawing.Point(0, 0);
            wb.MinimumSize = new System.Drawing.Size(20, 20);
            wb.Name = "myWebBrowser";
            wb.Size = new System.Drawing.Size(992, 462);
            wb.TabIndex = 0;

            return wb;
        }
    }

    /// <summary>
    /// Values are set once in the constructor; private setters keep handlers from changing them.
    /// </summary>
    public class AliNavigatedToUrlEventArgs : EventArgs
    {
        public AliNavigatedToUrlEventArgs(string curUrl,string aimUrl,string documentSource)
        {
            this.CurUrl = curUrl;
            this.AimUrl = aimUrl;
            this.DocumentSource = documentSource;
        }

        /// <summary>
        /// 符合目的地址：当网页加载完成的当前地址与想到达的地址
        /// </summary>
        public string DocumentSource { get; private set; }

        /// <summary>
        /// 当前Url
        /// </summary>
        public string CurUrl { get; private set; }

        /// <summary>
        /// 目的Url
        /// </summary>
        public string AimUrl { get; private set; }
    }
}
