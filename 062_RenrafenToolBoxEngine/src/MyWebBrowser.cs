using System;
using System.Runtime.InteropServices;
using csExWB;
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器：the toolbox's browser, a cEXWB whose page the tools read through MyDocument. When
    /// a page completes it can put the JFunction scripts into it (NeedInsertJSCode and
    /// InserJsCodeWhenDocumentComplete); the page's alert and confirm then reach this browser
    /// through window.external (AllowAlertInfo, AlertConfirm). New windows are refused unless
    /// AllowNewWindow.
    /// </summary>
    public class MyWebBrowser : cEXWB
    {
        private ScriptHost scriptHost;

        public MyWebBrowser()
        {
            this.AllowAlertInfo = true;
            this.IsWebBrowserContextMenuEnabled = true;
            this.scriptHost = new ScriptHost(this);
            this.ObjectForScripting = this.scriptHost;
            this.DocumentComplete += new DocumentCompleteEventHandler(MyWebBrowser_DocumentComplete);
            this.NewWindow3 += new NewWindow3EventHandler(MyWebBrowser_NewWindow3);
        }

        #region===属性===

        /// <summary>
        /// 当前页面; null while no page has been loaded.
        /// </summary>
        public MyHtmlDocument MyDocument
        {
            get
            {
                IHTMLDocument2 doc = this.GetActiveDocument();
                if (doc == null)
                {
                    return null;
                }
                return new MyHtmlDocument(doc);
            }
        }

        /// <summary>
        /// 当前网址; null when LocationUrl is not an absolute address.
        /// </summary>
        public Uri Url
        {
            get
            {
                Uri uri;
                if (Uri.TryCreate(this.LocationUrl, UriKind.Absolute, out uri))
                {
                    return uri;
                }
                return null;
            }
        }

        /// <summary>
        /// 是否允许弹出新窗口
        /// </summary>
        public bool AllowNewWindow { get; set; }

        /// <summary>
        /// 是否记录页面alert的信息（AlertInfo）
        /// </summary>
        public bool AllowAlertInfo { get; set; }

        /// <summary>
        /// 页面confirm得到的回答
        /// </summary>
        public bool AlertConfirm { get; set; }

        /// <summary>
        /// 是否需要向页面插入脚本
        /// </summary>
        public bool NeedInsertJSCode { get; set; }

        /// <summary>
        /// 是否在页面加载完成时插入脚本
        /// </summary>
        public bool InserJsCodeWhenDocumentComplete { get; set; }

        /// <summary>
        /// 是否允许页面右键菜单
        /// </summary>
        public bool IsWebBrowserContextMenuEnabled { get; set; }

        /// <summary>
        /// The text of the page's last alert (kept while AllowAlertInfo).
        /// </summary>
        public string AlertInfo { get; set; }

        #endregion

        #region===方法===

        /// <summary>
        /// Puts the JFunction scripts into the current page.
        /// </summary>
        public void InsertJsCode()
        {
            IHTMLDocument2 doc = this.GetActiveDocument();
            if (doc == null || doc.parentWindow == null)
            {
                return;
            }
            doc.parentWindow.execScript(JFunction.BaseFunction, "javascript");
        }

        private void MyWebBrowser_DocumentComplete(object sender, DocumentCompleteEventArgs e)
        {
            if (this.NeedInsertJSCode && this.InserJsCodeWhenDocumentComplete && e.istoplevel)
            {
                InsertJsCode();
            }
        }

        private void MyWebBrowser_NewWindow3(object sender, NewWindow3EventArgs e)
        {
            if (!this.AllowNewWindow)
            {
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// window.external of the pages: what JFunction's alert and confirm call.
        /// </summary>
        [ComVisible(true)]
        public class ScriptHost
        {
            private MyWebBrowser browser;

            public ScriptHost(MyWebBrowser browser)
            {
                this.browser = browser;
            }

            public void SetAlertInfo(string info)
            {
                if (this.browser.AllowAlertInfo)
                {
                    this.browser.AlertInfo = info;
                }
            }

            public bool Confirm()
            {
                return this.browser.AlertConfirm;
            }
        }
    }
}
