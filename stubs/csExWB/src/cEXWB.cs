// Stand-in for csExWB's cEXWB control (a wrapper of IE's WebBrowser COM control). It renders
// nothing: Navigate loads the page's HTML over HTTP, parses it into the document that
// GetActiveDocument hands out, and then raises NavigateComplete2 and DocumentComplete as IE
// would. Scripts are not run. The IE settings the designers set are kept and do nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrowserStandIn;
using IfacesEnumsStructsClasses;

namespace csExWB
{
    /// <summary>
    /// 浏览器控件
    /// </summary>
    public class cEXWB : UserControl
    {
        private string _locationUrl = "about:blank";
        private string _documentTitle = string.Empty;
        private HtmlDom _dom = new HtmlDom(string.Empty, "about:blank");
        private readonly List<string> _history = new List<string>();
        private int _historyIndex = -1;
        private int _loadId;

        public event DocumentCompleteEventHandler DocumentComplete;
        public event NavigateComplete2EventHandler NavigateComplete2;
        /// <summary>
        /// Not raised: no page is shown, so no link is clicked or hovered.
        /// </summary>
        public event NewWindow3EventHandler NewWindow3;

        /// <summary>
        /// Not raised: no page is shown, so no link is clicked or hovered.
        /// </summary>
        public event StatusTextChangeEventHandler StatusTextChange;

        public cEXWB()
        {
            this.BackColor = Color.White;
        }

        #region IE settings (kept only)

        public bool Border3DEnabled { get; set; }
        public bool DownloadActiveX { get; set; }
        public bool DownloadFrames { get; set; }
        public bool DownloadImages { get; set; }
        public bool DownloadJava { get; set; }
        public bool DownloadScripts { get; set; }
        public bool DownloadSounds { get; set; }
        public bool DownloadVideo { get; set; }
        public string FileDownloadDirectory { get; set; }
        public bool IsLeftMouseClicked { get; set; }
        public object ObjectForScripting { get; set; }
        public bool OffLine { get; set; }
        public bool RegisterAsBrowser { get; set; }
        public bool RegisterAsDropTarget { get; set; }
        public bool RegisterForInternalDragDrop { get; set; }
        public bool ScrollBarsEnabled { get; set; }
        public bool SendSourceOnDocumentCompleteWBEx { get; set; }
        public bool Silent { get; set; }
        public TextSizeWB TextSize { get; set; }
        public bool UseInternalDownloadManager { get; set; }
        public int WBDOCDOWNLOADCTLFLAG { get; set; }
        public DOCHOSTUIDBLCLK WBDOCHOSTUIDBLCLK { get; set; }
        public int WBDOCHOSTUIFLAG { get; set; }

        #endregion

        /// <summary>
        /// 当前网址
        /// </summary>
        public string LocationUrl
        {
            get { return _locationUrl; }
            set { _locationUrl = value; }
        }

        /// <summary>
        /// 当前页面标题
        /// </summary>
        public string DocumentTitle
        {
            get { return _documentTitle; }
            set { _documentTitle = value; }
        }

        /// <summary>
        /// 当前页面的 HTML；设置时把它作为当前页面
        /// </summary>
        public string DocumentSource
        {
            get { return _dom.Html; }
            set { _dom = new HtmlDom(value, _locationUrl); }
        }

        public bool CanGoBack
        {
            get { return _historyIndex > 0; }
        }

        public bool CanGoForward
        {
            get { return _historyIndex >= 0 && _historyIndex < _history.Count - 1; }
        }

        public void Navigate(string URL)
        {
            Navigate2(URL);
        }

        public void Navigate2(string URL)
        {
            if (_historyIndex < _history.Count - 1)
            {
                _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            }
            _history.Add(URL);
            _historyIndex = _history.Count - 1;
            Load(URL);
        }

        public void GoBack()
        {
            if (CanGoBack)
            {
                _historyIndex--;
                Load(_history[_historyIndex]);
            }
        }

        public void GoForward()
        {
            if (CanGoForward)
            {
                _historyIndex++;
                Load(_history[_historyIndex]);
            }
        }

        /// <summary>
        /// The page on its way is dropped: no events are raised for it.
        /// </summary>
        public void Stop()
        {
            _loadId++;
        }

        /// <summary>
        /// Loads the current page again.
        /// </summary>
        public new void Refresh()
        {
            Load(_locationUrl);
        }

        public void SetFocus()
        {
            this.Focus();
        }

        /// <summary>
        /// 当前页面文档
        /// </summary>
        public IHTMLDocument2 GetActiveDocument()
        {
            return _dom;
        }

        public IHTMLElement GetElementByID(bool FindInFrames, string id)
        {
            return _dom.getElementById(id);
        }

        /// <summary>
        /// Nothing on the page takes the focus here, so this is the body, as in IE.
        /// </summary>
        public IHTMLElement GetActiveElement()
        {
            return _dom.body;
        }

        private void Load(string url)
        {
            int id = ++_loadId;
            HttpPageLoader.Load(url, null, delegate(string finalUrl, string html)
            {
                if (id != _loadId || this.IsDisposed)
                {
                    return;
                }
                _locationUrl = finalUrl;
                _dom = new HtmlDom(html, finalUrl);
                _documentTitle = _dom.title;
                this.Invalidate();
                if (NavigateComplete2 != null)
                {
                    NavigateComplete2(this, new NavigateComplete2EventArgs(_dom, finalUrl, true));
                }
                if (DocumentComplete != null)
                {
                    DocumentComplete(this, new DocumentCompleteEventArgs(_dom, finalUrl, true));
                }
            });
        }

        /// <summary>
        /// Shows the page's title and address in place of the page.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, _documentTitle + Environment.NewLine + _locationUrl, this.Font, this.ClientRectangle, Color.Gray,
                TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }

    /// <summary>
    /// 扩展浏览器控件
    /// </summary>
    public class ExtendedWebBrowser : cEXWB
    {
    }
}
