// Stand-in for NanUI's NetDimension.NanUI.WebBrowserControl (the CEF browser control NanUI wraps),
// over the ChromiumWebBrowser stand-in. NanUI's HostForm namespace is named only by a using.
using Chromium.WebBrowser;

namespace NetDimension.NanUI
{
    /// <summary>
    /// 浏览器控件
    /// </summary>
    public class WebBrowserControl : ChromiumWebBrowser
    {
        private string _navigateUrl;

        /// <summary>
        /// 内部的浏览器
        /// </summary>
        public ChromiumWebBrowser Chromium
        {
            get { return this; }
        }

        /// <summary>
        /// The page the control opens once it is on screen, unless one was asked for before.
        /// </summary>
        public string NavigateUrl
        {
            get { return _navigateUrl; }
            set { _navigateUrl = value; }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!string.IsNullOrEmpty(_navigateUrl) && !HasLoaded)
            {
                LoadUrl(_navigateUrl);
            }
        }
    }
}

namespace NetDimension.NanUI.HostForm
{
    /// <summary>
    /// Holds the namespace that callers import.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
