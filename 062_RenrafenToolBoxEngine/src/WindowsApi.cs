using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 窗口操作：what the program did through user32 (ShowWindow, SendMessage), done with the
    /// Windows Forms of this process. Another process's windows can't be reached that way (Mono
    /// has no user32): ShowProcess is a plain stand-in that shows nothing.
    /// </summary>
    public static class WindowsApi
    {
        /// <summary>
        /// WM_SETFOCUS
        /// </summary>
        private const int WM_SETFOCUS = 7;

        /// <summary>
        /// 窗口显示方式（user32 ShowWindow）
        /// </summary>
        public enum ShowWindowFlags
        {
            /// <summary>
            /// 显示，不激活
            /// </summary>
            SW_SHOWNOACTIVATE = 4,

            /// <summary>
            /// 显示，不激活（the same as SW_SHOWNOACTIVATE）
            /// </summary>
            ShowNoActivate = 4,

            /// <summary>
            /// 激活并还原
            /// </summary>
            SW_RESTORE = 9,
        }

        /// <summary>
        /// 显示窗口：a minimized (or, to restore, maximized) window of this process comes back to
        /// its normal size and is shown; SW_RESTORE also activates it. False when the handle is
        /// not a form of this process.
        /// </summary>
        public static bool ShowWinow(IntPtr hWnd, ShowWindowFlags flags)
        {
            Control control = Control.FromHandle(hWnd);
            Form form = control == null ? null : (control as Form ?? control.FindForm());
            if (form == null)
            {
                return false;
            }
            if (form.WindowState == FormWindowState.Minimized
                || (flags == ShowWindowFlags.SW_RESTORE && form.WindowState == FormWindowState.Maximized))
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Visible = true;
            if (flags == ShowWindowFlags.SW_RESTORE)
            {
                form.Activate();
            }
            return true;
        }

        /// <summary>
        /// 显示进程的主窗口：stand-in; another process's window can't be reached, so nothing is
        /// shown and the answer is false
        /// </summary>
        public static bool ShowProcess(Process process, ShowWindowFlags flags)
        {
            return false;
        }

        /// <summary>
        /// 发送窗口消息：WM_SETFOCUS (7) gives the control of this process the focus; other
        /// messages are not delivered. Returns 0.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam)
        {
            if (msg == WM_SETFOCUS)
            {
                Control control = Control.FromHandle(hWnd);
                if (control != null)
                {
                    control.Focus();
                }
            }
            return 0;
        }
    }
}
