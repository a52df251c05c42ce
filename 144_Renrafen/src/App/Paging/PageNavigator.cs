/*
 * Builds a row of LinkLabels that lets the user pick a page of results. ShowPages clears the
 * control and creates one link per page, numbered from 1. LayoutPageLinks then adds a previous
 * link before them and a next link after them, lines all links up left to right, and disables the
 * current page and any step past either end. Clicking a link reads the page number stored in its
 * Tag and passes it to the pageChanged delegate registered through AddPageChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;

namespace App.Paging
{
    /// <summary>
    /// 结果分页控件
    /// </summary>
    partial class PageNavigator : XtraUserControl
    {
        /// <summary>
        /// 构造
        /// </summary>
        public PageNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载Link标
        /// </summary>
        /// <param name="pageLabel">标签名称</param>
        /// <param name="pageIndex">跳转页码</param>
        /// <returns>Link标</returns>
        private System.Windows.Forms.LinkLabel CreatePageLink(string pageLabel, int pageIndex)
        {
            System.Windows.Forms.LinkLabel link = new System.Windows.Forms.LinkLabel();
            link.Text = pageLabel;
            // The target page is stored as a string; PageLink_Click converts it back with
            // DataConvert.ToInt.
            link.Tag = pageIndex.ToString();
            link.Click += new System.EventHandler(this.PageLink_Click);
            link.Enabled = true;
            link.AutoSize = true;
            link.DisabledLinkColor = System.Drawing.Color.Black;
            link.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            // Adding the link to Controls is what lets LayoutPageLinks find and position it later.
            this.Controls.Add(link);
            link.Show();
            return (link);
        }

        /// <summary>
        /// 从第一页到最后一页加载Link标
        /// </summary>
        /// <param name="pageCount">总页数</param>
        private void LoadPageLinks(int pageCount)
        {
            // With zero or a negative count no links are created.
            if (pageCount <= 0)
            {
                return;
            }
            else
            {
                // The page links take Controls indexes 0 to pageCount-1, and LayoutPageLinks
                // relies on this order.
                for (int page = 1; page <= pageCount; page++)
                {
                    this.CreatePageLink(page.ToString(), page);
                }
            }
        }

        /// <summary>
        /// LinkLabel点击函数
        /// </summary>
        /// <param name="sender">LinkLabel控件</param>
        /// <param name="e">事件参数</param>
        private void PageLink_Click(object sender, System.EventArgs e)
        {
            if (sender is System.Windows.Forms.LinkLabel)
            {
                System.Windows.Forms.LinkLabel link = sender as System.Windows.Forms.LinkLabel;
                int page = Renrafen.CommonUtil.DataConvert.ToInt(link.Tag);
                // The delegate is only invoked when at least one handler has been added.
                if (this.pageChanged != null)
                {
                    this.pageChanged(page);
                }
            }
        }

        /// <summary>
        /// 排列页码Link标并加上前后翻页Link标
        /// </summary>
        /// <param name="pageCount">总页数,从1开始</param>
        /// <param name="pageIndex">当前显示的页号,从1开始</param>
        private void LayoutPageLinks(int pageCount, int pageIndex)
        {
            System.Windows.Forms.LinkLabel link;
            int left = 5;
            int index = 0;
            int top = 5;
            // The previous link targets pageIndex-1. It is appended after the page links, so it
            // sits at Controls index pageCount.
            link = this.CreatePageLink(Resources2.StringTable.GetText2(89076), pageIndex - 1);
            link.Top = top;
            link.Left = left;
            left = left + link.Width + 5;
            if (pageIndex <= 1) { link.Enabled = false; }
            // Example: with pageCount 3 and pageIndex 2, indexes 0 to 2 hold pages 1 to 3, and
            // index 1 (page "2") is disabled.
            for (index = 0; index < this.Controls.Count; index++)
            {
                if (this.Controls[index] is System.Windows.Forms.LinkLabel)
                {
                    link = (System.Windows.Forms.LinkLabel)this.Controls[index];
                    // This skips the previous link, which is already placed at the far left.
                    if (link.Text == Resources2.StringTable.GetText2(89076))
                    {
                        continue;
                    }
                    if (pageIndex - 1 == index)
                    {
                        link.Enabled = false;
                    }
                    else
                    {
                        link.Enabled = true;
                    }
                    link.Left = left;
                    link.Top = top;
                    left = left + link.Width + 5;
                }
            }
            // The next link is created after the loop, so the loop never moves it. It targets
            // pageIndex+1.
            link = this.CreatePageLink(Resources2.StringTable.GetText2(89086), pageIndex + 1);
            link.Top = top;
            link.Left = left;
            left = left + link.Width + 5;
            if (pageIndex >= pageCount) { link.Enabled = false; }
            // left now equals the right edge of the last link plus a 5-pixel gap, so the control
            // fits the row exactly.
            this.Width = left;

        }

        /// <summary>
        /// 分页函数入口
        /// </summary>
        /// <param name="pageCount">总页码 从1开始</param>
        /// <param name="pageIndex">当前页码，从1开始</param>
        public void ShowPages(int pageCount, int pageIndex)
        {
            // Clearing first removes the links from any earlier call before new ones are built.
            this.Controls.Clear();
            // A page index above the count is clamped to the last page. This happens before the
            // empty check, so a count of zero simply returns.
            if (pageIndex >= pageCount)
            {
                pageIndex = pageCount;
            }
            if (pageCount <= 0)
            {
                return;
            }
            this.LoadPageLinks(pageCount);
            this.LayoutPageLinks(pageCount, pageIndex);
        }
    }
}
