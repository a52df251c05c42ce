// Stand-in for ChromiumFX's Chromium.WebBrowser.ChromiumWebBrowser (the CEF browser control). It
// renders nothing: LoadUrl loads the page's HTML over HTTP, makes it the main frame's source and
// raises LoadHandler.OnLoadEnd as CEF would. Scripts are not run.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BrowserStandIn;
using Chromium.Event;

namespace Chromium.WebBrowser
{
    /// <summary>
    /// 浏览器控件
    /// </summary>
    public class ChromiumWebBrowser : Control
    {
        /// <summary>
        /// Keeps a back and forward list of requested addresses with an index into it. Each load is
        /// tagged with a number, so only the newest fetch updates the main frame and navigation
        /// entry and raises load end, and only while the control is not disposed.
        /// </summary>
        private readonly List<string> _history = new List<string>();
        private int _historyIndex = -1;
        private int _loadId;

        public ChromiumWebBrowser()
        {
            this.BackColor = Color.White;
            this.Browser = new CfxBrowser(this);
            this.LoadHandler = new CfxLoadHandler();
            this.LifeSpanHandler = new CfxLifeSpanHandler();
            this.ContextMenuHandler = new CfxContextMenuHandler();
        }

        public CfxBrowser Browser { get; private set; }

        public CfxLoadHandler LoadHandler { get; private set; }

        public CfxLifeSpanHandler LifeSpanHandler { get; private set; }

        public CfxContextMenuHandler ContextMenuHandler { get; private set; }

        /// <summary>
        /// 当前网址
        /// </summary>
        public Uri Url
        {
            get
            {
                Uri uri;
                return Uri.TryCreate(this.Browser.MainFrame.Url, UriKind.Absolute, out uri) ? uri : null;
            }
        }

        /// <summary>
        /// Whether a page was asked for yet.
        /// </summary>
        internal bool HasLoaded
        {
            get { return _historyIndex >= 0; }
        }

        public bool CanGoBack
        {
            get { return _historyIndex > 0; }
        }

        public bool CanGoForward
        {
            get { return _historyIndex >= 0 && _historyIndex < _history.Count - 1; }
        }

        public void LoadUrl(string url)
        {
            if (_historyIndex < _history.Count - 1)
            {
                _history.RemoveRange(_historyIndex + 1, _history.Count - _historyIndex - 1);
            }
            _history.Add(url);
            _historyIndex = _history.Count - 1;
            Load(url);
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

        internal void Reload()
        {
            Load(this.Browser.MainFrame.Url);
        }

        /// <summary>
        /// The page on its way is dropped: no event is raised for it.
        /// </summary>
        internal void StopLoad()
        {
            _loadId++;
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
                CfxFrame frame = this.Browser.MainFrame;
                frame.Url = finalUrl;
                frame.Source = html;
                this.Browser.Host.VisibleNavigationEntry.Url = finalUrl;
                this.Browser.Host.VisibleNavigationEntry.Title = Title(html);
                this.Invalidate();
                // The status code is always 200 in this stub, whereas CEF passes the page's real
                // HTTP status.
                this.LoadHandler.RaiseLoadEnd(new CfxOnLoadEndEventArgs(this.Browser, frame, 200));
            });
        }

        private static string Title(string html)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(html ?? string.Empty, @"<title[^>]*>(.*?)</title>",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            return match.Success ? System.Net.WebUtility.HtmlDecode(match.Groups[1].Value).Trim() : string.Empty;
        }

        /// <summary>
        /// Shows the page's title and address in place of the page.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            CfxNavigationEntry entry = this.Browser.Host.VisibleNavigationEntry;
            TextRenderer.DrawText(e.Graphics, entry.Title + Environment.NewLine + this.Browser.MainFrame.Url, this.Font, this.ClientRectangle, Color.Gray,
                TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }
    }
}
