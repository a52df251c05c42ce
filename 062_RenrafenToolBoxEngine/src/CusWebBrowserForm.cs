using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器窗口：shows a browser (the one given, e.g. an engine's, or a new one) so that the
    /// user can work on the page, e.g. sign in. With closeWhenUrlMatch the window closes by
    /// itself (DialogResult.OK) once a page whose address matches one of urlPatterns has
    /// completed ('*' stands for any text; a pattern without '*' matches the start of the
    /// address). The browser given is handed back (taken off the window) when it closes.
    /// </summary>
    public class CusWebBrowserForm : Form
    {
        private MyWebBrowser wb;
        private bool ownWb;
        private string url;
        private bool closeWhenUrlMatch;
        private IList<string> urlPatterns;

        /// <param name="wb">浏览器（null 时新建一个）</param>
        /// <param name="url">打开的网址（空时显示浏览器当前的页面）</param>
        /// <param name="title">窗口标题</param>
        /// <param name="closeWhenUrlMatch">打开匹配的网址后自动关闭</param>
        /// <param name="urlPatterns">网址的匹配式</param>
        public CusWebBrowserForm(MyWebBrowser wb, string url, string title, bool closeWhenUrlMatch, IList<string> urlPatterns)
        {
            this.ownWb = wb == null;
            this.wb = wb ?? new MyWebBrowser();
            this.url = url;
            this.closeWhenUrlMatch = closeWhenUrlMatch;
            this.urlPatterns = urlPatterns ?? new List<string>();

            this.Text = title;
            this.Size = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.wb.Dock = DockStyle.Fill;
            this.Controls.Add(this.wb);
            this.wb.DocumentComplete += new csExWB.DocumentCompleteEventHandler(wb_DocumentComplete);
            this.Load += new EventHandler(CusWebBrowserForm_Load);
            this.FormClosed += new FormClosedEventHandler(CusWebBrowserForm_FormClosed);
        }

        private void CusWebBrowserForm_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(url))
            {
                wb.Navigate(url);
            }
        }

        private void wb_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            if (!closeWhenUrlMatch || !UrlMatches(e.url))
            {
                return;
            }
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(CloseWithOk));
            }
            else
            {
                CloseWithOk();
            }
        }

        private void CloseWithOk()
        {
            if (!this.IsDisposed && this.Visible)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private bool UrlMatches(string pageUrl)
        {
            if (string.IsNullOrEmpty(pageUrl))
            {
                return false;
            }
            foreach (string pattern in urlPatterns)
            {
                if (string.IsNullOrEmpty(pattern))
                {
                    continue;
                }
                string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*") + (pattern.Contains("*") ? "$" : string.Empty);
                if (Regex.IsMatch(pageUrl, regex, RegexOptions.IgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private void CusWebBrowserForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            wb.DocumentComplete -= new csExWB.DocumentCompleteEventHandler(wb_DocumentComplete);
            this.Controls.Remove(wb);
            if (ownWb)
            {
                wb.Dispose();
            }
        }
    }
}
