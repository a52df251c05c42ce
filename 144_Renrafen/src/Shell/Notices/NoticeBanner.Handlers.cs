/*
 * Lets outside code subscribe to the banner's MoreRequested event through a method call.
 */
using System;

namespace Shell.Notices
{
    partial class NoticeBanner
    {
        /// <summary>
        /// 订阅 MoreRequested（点击“更多”）
        /// </summary>
        public void AddMoreRequestedHandler(EventHandler handler)
        {
            MoreRequested += handler;
        }
    }
}
