// Stand-in for ChromiumFX's Chromium.Event namespace: the handler delegates and event arguments
// the code uses.
using System;

namespace Chromium.Event
{
    /// <summary>
    /// Declares the delegates and argument classes raised for page load end, popups, context menus
    /// and string visits.
    /// </summary>
    public delegate void CfxOnLoadEndEventHandler(object sender, CfxOnLoadEndEventArgs e);

    public delegate void CfxOnBeforePopupEventHandler(object sender, CfxOnBeforePopupEventArgs e);

    public delegate void CfxOnBeforeContextMenuEventHandler(object sender, CfxOnBeforeContextMenuEventArgs e);

    public delegate void CfxOnContextMenuCommandEventHandler(object sender, CfxOnContextMenuCommandEventArgs e);

    public delegate void CfxStringVisitorVisitEventHandler(object sender, CfxStringVisitorVisitEventArgs e);

    /// <summary>
    /// 页面加载完成
    /// </summary>
    public class CfxOnLoadEndEventArgs : EventArgs
    {
        internal CfxOnLoadEndEventArgs(CfxBrowser browser, CfxFrame frame, int httpStatusCode)
        {
            this.Browser = browser;
            this.Frame = frame;
            this.HttpStatusCode = httpStatusCode;
        }

        public CfxBrowser Browser { get; private set; }

        public CfxFrame Frame { get; private set; }

        public int HttpStatusCode { get; private set; }
    }

    /// <summary>
    /// 将要弹出新窗口
    /// </summary>
    public class CfxOnBeforePopupEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }

        public string TargetUrl { get; internal set; }

        public CfxWindowOpenDisposition TargetDisposition { get; internal set; }

        /// <summary>
        /// Empty in this stub, so passing true does not cancel the popup as it does in ChromiumFX,
        /// which hands the value back to CEF.
        /// </summary>
        public void SetReturnValue(bool returnValue)
        {
        }
    }

    /// <summary>
    /// 将要显示右键菜单
    /// </summary>
    public class CfxOnBeforeContextMenuEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }

        public CfxContextMenuParams Params { get; internal set; }

        public CfxMenuModel Model { get; internal set; }
    }

    /// <summary>
    /// 右键菜单项被点击
    /// </summary>
    public class CfxOnContextMenuCommandEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }

        public CfxContextMenuParams Params { get; internal set; }

        public int CommandId { get; internal set; }

        public void SetReturnValue(bool returnValue)
        {
        }
    }

    /// <summary>
    /// 访问器收到的字符串
    /// </summary>
    public class CfxStringVisitorVisitEventArgs : EventArgs
    {
        internal CfxStringVisitorVisitEventArgs(string value)
        {
            this.String = value;
        }

        public string String { get; private set; }
    }
}
