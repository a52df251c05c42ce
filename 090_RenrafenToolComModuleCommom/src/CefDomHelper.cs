/*
 * Reads the main-frame HTML of an embedded Chromium browser synchronously. VisitDom passes a
 * string visitor to GetSource and blocks the calling thread on an event until the browser's
 * callback delivers the text or the ten-second wait runs out.
 */
using System;
using System.Threading;
using Chromium;
using Chromium.Event;
using Chromium.WebBrowser;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 读取Chromium浏览器中的页面
    /// </summary>
    public class CefDomHelper
    {
        /// <summary>
        /// 等待页面源码的最长时间(毫秒)
        /// </summary>
        private const int VisitTimeout = 10000;

        /// <summary>
        /// 主框架的HTML；浏览器还没有页面或读取超时时为空字符串
        /// </summary>
        /// <param name="browser">浏览器</param>
        public string VisitDom(ChromiumWebBrowser browser)
        {
            if (browser == null || browser.Browser == null || browser.Browser.MainFrame == null)
            {
                return string.Empty;
            }
            string source = null;
            using (ManualResetEvent visited = new ManualResetEvent(false))
            {
                CfxStringVisitor visitor = new CfxStringVisitor();
                // The callback runs when the browser delivers the source; it stores the text
                // before calling Set, so the value is in place once WaitOne returns true.
                visitor.Visit += delegate(object sender, CfxStringVisitorVisitEventArgs e)
                {
                    source = e.String;
                    visited.Set();
                };
                browser.Browser.MainFrame.GetSource(visitor);
                // 源码由浏览器异步送来
                if (!visited.WaitOne(VisitTimeout))
                {
                    Log.WriteLog("读取页面源码超时");
                }
            }
            return source ?? string.Empty;
        }

        /// <summary>
        /// 有焦点的元素的HTML：要在页面中运行脚本，浏览器(stubs/NanUI)不运行脚本，也没有焦点，结果为空字符串
        /// </summary>
        /// <param name="browser">浏览器</param>
        public string VistFocusedNode(ChromiumWebBrowser browser)
        {
            return string.Empty;
        }
    }
}
