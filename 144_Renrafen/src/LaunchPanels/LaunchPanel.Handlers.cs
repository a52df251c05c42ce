/*
 * Lets callers subscribe to the panel's Activated event.
 */
using System;

namespace LaunchPanels
{
    internal partial class LaunchPanel
    {
        /// <summary>
        /// 订阅 Activated（点击下载或运行按钮）
        /// </summary>
        public void AddActivatedHandler(EventHandler handler)
        {
            Activated += handler;
        }
    }
}
