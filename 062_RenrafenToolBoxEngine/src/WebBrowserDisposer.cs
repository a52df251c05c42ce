using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器释放器：the browsers a run or a form no longer needs are disposed on the UI thread
    /// (a browser may only be disposed on the thread that made it), a few seconds after they are
    /// handed in, once no visible form shows them. Its label is the UI thread's handle for Invoke.
    /// </summary>
    public static class WebBrowserDisposer
    {
        /// <summary>
        /// 释放间隔（毫秒）
        /// </summary>
        private const int DisposeInterval = 3000;

        private static object lockObj = new object();
        private static List<MyWebBrowser> browsers = new List<MyWebBrowser>();
        private static Label commonLabel;
        private static Timer timer;

        /// <summary>
        /// 界面线程的公共标签：made by StartWebBrowserDisposer; its Invoke runs on that thread
        /// </summary>
        public static Label CommonLabel
        {
            get { return commonLabel; }
        }

        /// <summary>
        /// 启动释放器（on the UI thread, once）
        /// </summary>
        public static void StartWebBrowserDisposer()
        {
            if (timer != null)
            {
                return;
            }
            commonLabel = new Label();
            // The handle makes InvokeRequired answer for this thread.
            IntPtr handle = commonLabel.Handle;
            timer = new Timer();
            timer.Interval = DisposeInterval;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        /// <summary>
        /// 加入需要释放的浏览器
        /// </summary>
        public static void AddWebBrowserNeedDispose(MyWebBrowser wb)
        {
            if (wb == null)
            {
                return;
            }
            lock (lockObj)
            {
                if (!browsers.Contains(wb))
                {
                    browsers.Add(wb);
                }
            }
        }

        private static void timer_Tick(object sender, EventArgs e)
        {
            List<MyWebBrowser> list;
            lock (lockObj)
            {
                list = new List<MyWebBrowser>(browsers);
                browsers.Clear();
            }
            foreach (MyWebBrowser wb in list)
            {
                if (wb.IsDisposed)
                {
                    continue;
                }
                Form form = wb.FindForm();
                if (form != null && form.Visible)
                {
                    // Still shown: tried again at the next tick.
                    AddWebBrowserNeedDispose(wb);
                    continue;
                }
                if (wb.Parent != null)
                {
                    wb.Parent.Controls.Remove(wb);
                }
                wb.Dispose();
            }
        }
    }
}
