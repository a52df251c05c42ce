// Stand-in for ChromiumFX's Chromium namespace (the CEF browser, frame, handlers and context-menu
// types): only what the code uses. The stand-in renders nothing and runs no script; a frame's
// source is the HTML that ChromiumWebBrowser loaded over HTTP.
using System;
using Chromium.Event;

namespace Chromium
{
    /// <summary>
    /// Where a popup would open.
    /// </summary>
    public enum CfxWindowOpenDisposition
    {
        NewForegroundTab = 3
    }

    /// <summary>
    /// 浏览器
    /// </summary>
    public class CfxBrowser
    {
        private readonly Chromium.WebBrowser.ChromiumWebBrowser _owner;

        internal CfxBrowser(Chromium.WebBrowser.ChromiumWebBrowser owner)
        {
            _owner = owner;
            this.MainFrame = new CfxFrame();
            this.Host = new CfxBrowserHost();
        }

        public CfxFrame MainFrame { get; private set; }

        public CfxBrowserHost Host { get; private set; }

        public bool CanGoBack
        {
            get { return _owner.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return _owner.CanGoForward; }
        }

        public void GoBack()
        {
            _owner.GoBack();
        }

        public void GoForward()
        {
            _owner.GoForward();
        }

        public void Reload()
        {
            _owner.Reload();
        }

        public void StopLoad()
        {
            _owner.StopLoad();
        }
    }

    /// <summary>
    /// 浏览器宿主
    /// </summary>
    public class CfxBrowserHost
    {
        internal CfxBrowserHost()
        {
            this.VisibleNavigationEntry = new CfxNavigationEntry();
        }

        public CfxNavigationEntry VisibleNavigationEntry { get; private set; }
    }

    /// <summary>
    /// 当前显示的页面
    /// </summary>
    public class CfxNavigationEntry
    {
        public string Title { get; internal set; }

        public string Url { get; internal set; }
    }

    /// <summary>
    /// 页面框架（只有主框架）
    /// </summary>
    public class CfxFrame
    {
        internal CfxFrame()
        {
            this.Url = "about:blank";
            this.Source = string.Empty;
        }

        public string Url { get; internal set; }

        public bool IsMain
        {
            get { return true; }
        }

        internal string Source { get; set; }

        /// <summary>
        /// Hands the frame's HTML to the visitor (at once: the source is already here).
        /// </summary>
        public void GetSource(CfxStringVisitor visitor)
        {
            visitor.RaiseVisit(this.Source);
        }
    }

    /// <summary>
    /// 接收字符串的访问器
    /// </summary>
    public class CfxStringVisitor
    {
        public event CfxStringVisitorVisitEventHandler Visit;

        internal void RaiseVisit(string value)
        {
            if (Visit != null)
            {
                Visit(this, new CfxStringVisitorVisitEventArgs(value));
            }
        }
    }

    /// <summary>
    /// 加载事件
    /// </summary>
    public class CfxLoadHandler
    {
        public event CfxOnLoadEndEventHandler OnLoadEnd;

        internal void RaiseLoadEnd(CfxOnLoadEndEventArgs e)
        {
            if (OnLoadEnd != null)
            {
                OnLoadEnd(this, e);
            }
        }
    }

    /// <summary>
    /// 弹出窗口事件（页面不显示，不会弹出）
    /// </summary>
    public class CfxLifeSpanHandler
    {
        public event CfxOnBeforePopupEventHandler OnBeforePopup;
    }

    /// <summary>
    /// 右键菜单事件（页面不显示，不会弹出）
    /// </summary>
    public class CfxContextMenuHandler
    {
        public event CfxOnBeforeContextMenuEventHandler OnBeforeContextMenu;

        public event CfxOnContextMenuCommandEventHandler OnContextMenuCommand;
    }

    /// <summary>
    /// 右键菜单
    /// </summary>
    public class CfxMenuModel
    {
        public bool Clear()
        {
            return true;
        }

        public bool AddItem(int commandId, string label)
        {
            return true;
        }

        public bool AddSeparator()
        {
            return true;
        }

        public bool SetEnabled(int commandId, bool enabled)
        {
            return true;
        }
    }

    /// <summary>
    /// 右键菜单位置的信息
    /// </summary>
    public class CfxContextMenuParams
    {
        public string LinkUrl { get; internal set; }

        public string PageUrl { get; internal set; }

        public string TitleText { get; internal set; }
    }
}
