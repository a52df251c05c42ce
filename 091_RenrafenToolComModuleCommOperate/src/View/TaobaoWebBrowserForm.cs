/*
 * Shows a WebBrowser in a window and reports when a loaded page's address contains one of the
 * caller's target addresses. The browser is either created here or borrowed from another parent.
 * Navigate stores the targets and clears DocumentSource. The DocumentCompleted handler then fills
 * DocumentSource from the page body and raises NavigatedToAimUrl for the first match. Closing the
 * form unhooks the browser and hands a borrowed one back to its former parent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    public partial class TaobaoWebBrowserForm : XtraForm
    {
        public TaobaoWebBrowserForm()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Only this constructor sets up a browser. With the parameterless one, _myWebBrowser stays
        /// null, so Navigate returns without doing anything.
        /// </summary>
        public TaobaoWebBrowserForm(System.Windows.Forms.WebBrowser wb, string info)
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = info;
            _myWebBrowser = BuildWB(wb);
            _myWebBrowser.ScrollBarsEnabled = true;
            _myWebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(myWebBrowser_DocumentCompleted);
            _myWebBrowser.HandleDestroyed += new EventHandler(myWebBrowser_HandleDestroyed);
            // The window stays topmost only until Load clears the flag, so it opens above other
            // windows without staying there.
            this.TopMost = true;
            this.Load += TaobaoWebBrowserForm_Load;
            this.FormClosing += TaobaoWebBrowserForm_FormClosing;
            _aimUrls = null;
            this.DocumentSource = string.Empty;
        }


        public event TaobaoNavigatedToAimUrlEventHandler NavigatedToAimUrl;

        void TaobaoWebBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_myWebBrowser != null)
            {
                try
                {
                    try
                    {
                        _myWebBrowser.DocumentCompleted -= new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(myWebBrowser_DocumentCompleted);
                    }
                    catch { }
                    _myWebBrowser.HandleDestroyed -= new EventHandler(myWebBrowser_HandleDestroyed);
                }
                catch { }
                // A borrowed browser is moved back to its former parent. If it stayed a child of
                // this form, it would be disposed along with the form.
                if (!_wbIsCreateInCurForm)
                {
                    _myWebBrowser.Parent = _lastParent;
                    _myWebBrowser = null;
                }
            }
        }

        void TaobaoWebBrowserForm_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
        }


        /// <summary>
        /// Returns quietly on an empty url or a missing browser. Exceptions from navigation are
        /// logged and shown as a message box rather than rethrown.
        /// </summary>
        public void Navigate(string url, string refer, IList<string> aimUrls)
        {
            if (string.IsNullOrEmpty(url) || _myWebBrowser == null)
            {
                return;
            }
            try
            {
                this.DocumentSource = string.Empty;
                _aimUrls = aimUrls;
                String headerinfo = string.Empty;
                if (!string.IsNullOrEmpty(refer))
                {
                    headerinfo = "Referer: " + refer;
                    // When the referrer contains .m.taobao, the header string is replaced, not
                    // extended. Only the mobile User-Agent line is sent then, and no Referer.
                    if (refer.Contains(".m.taobao"))
                    {
                        headerinfo = "User-Agent:Mozilla/5.0 (iPhone; CPU iPhone OS 9_2_1 like Mac OS X) AppleWebKit/601.1.46 (KHTML, like Gecko) Version/9.0 Mobile/13D15 Safari/601.1";
                    }
                }
                _myWebBrowser.Navigate(url, string.Empty, null, headerinfo);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                XtraMessageBox.Show("请输入正确的网页地址");
            }
        }

        private void myWebBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            HtmlDocument doc = _myWebBrowser.Document;
            if (doc == null)
            {
                return;
            }
            var curUrl = doc.Url.OriginalString;
            var url = e.Url==null?string.Empty:e.Url.OriginalString;
            if (curUrl == "about:blank" || url == "about:blank")
            {
                return;
            }
            // DocumentCompleted also fires for frames. Going on only when the event address equals
            // the document's own address limits the work to the top-level page.
            if (doc.Body != null && curUrl == url)
            {
                url = UrlUtil.RemoveParmFromUrl(url);
                // Addresses containing login or spider, in any letter case, stop here and leave
                // DocumentSource empty.
                if (url.IndexOf("login", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return;
                }
                else if (url.IndexOf("spider", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return;
                }
                this.DocumentSource = doc.Body.InnerHtml;
                // Targets are tried in list order as case-insensitive substrings of the processed
                // address. The first hit raises the event once and ends the loop, even with no
                // subscriber. The event receives the processed address, not the raw one.
                for (int i = 0; _aimUrls != null && i < _aimUrls.Count; i++)
                {
                    url = UrlUtil.RemoveParmFromUrl(url);
                    if (url.IndexOf(UrlUtil.RemoveParmFromUrl(_aimUrls[i]), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        if (NavigatedToAimUrl == null)
                        {
                            break;
                        }
                        this.NavigatedToAimUrl(new TaobaoNavigatedToUrlEventArgs(url, _aimUrls[i],this.DocumentSource));
                        break;
                    }
                }
            }
        }

        System.Windows.Forms.WebBrowser _myWebBrowser;
        IList<string> _aimUrls;

        public System.Windows.Forms.WebBrowser WB { get { return _myWebBrowser; } }

        bool _wbIsCreateInCurForm = false;
        Control _lastParent = null;
        /// <summary>
        /// Runs when the browser's window handle goes away. The form then closes itself unless it
        /// is already being disposed.
        /// </summary>
        void myWebBrowser_HandleDestroyed(object sender, EventArgs e)
        {
            if (!Disposing)
            {
                this.Close();
            }
        }

        public string DocumentSource { get; set; }

        /// <summary>
        /// Records whether the browser was made here, along with its previous parent; FormClosing
        /// uses both to give a borrowed browser back. The control is detached from any old
        /// container before it is docked to fill this form.
        /// </summary>
        System.Windows.Forms.WebBrowser BuildWB(System.Windows.Forms.WebBrowser wb)
        {
            if (wb == null)
            {
                wb = new System.Windows.Forms.WebBrowser();
                _wbIsCreateInCurForm = true;
                _lastParent = null;
            }
            else
            {
                _wbIsCreateInCurForm = false;
                _lastParent = wb.Parent;
            }
            if (wb.Parent != null)
            {
                wb.Parent = null;
            }
            wb.Parent = this;
            wb.Dock = DockStyle.Fill;
            wb.IsWebBrowserContextMenuEnabled = true;
            wb.Location = new System.Drawing.Point(0, 0);
            wb.MinimumSize = new Size(20, 20);
            wb.Name = "myWebBrowser";
            wb.ScrollBarsEnabled = true;
            wb.ScriptErrorsSuppressed = true;
            wb.Size = new Size(992, 462);
            wb.TabIndex = 0;
            return wb;
        }
    }
}
