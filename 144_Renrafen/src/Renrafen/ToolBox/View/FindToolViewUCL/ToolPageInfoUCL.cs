/*
 * Builds a row of page-number links framed by previous and next links and reports the page a user
 * clicks through PageChanged. Initial clears the row, creates one link per page, then
 * SortPageLabel adds the previous and next links and lays everything out left to right; this order
 * matters because the layout matches page links to pages by their position in Controls. Each link
 * carries its target page in Tag, which lnkLable_Click reads back.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 工具分页控件
    /// </summary>
    internal partial class ToolPageInfoUCL : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ToolPageInfoUCL()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 页码更改时事件
        /// </summary>
        public event PageChangedHandler PageChanged;

        /// <summary>
        /// 创建分页按钮
        /// </summary>
        /// <param name="text">超链接显示内容</param>
        /// <param name="page">超链接对应页码</param>
        /// <returns>返回创建页码</returns>
        private LinkLabel CreateLinkLabel(string text, int page)
        {
            LinkLabel lnk = new LinkLabel();
            lnk.Text = text;

            //设置页码
            lnk.Tag = page.ToString();
            // Every link, including previous and next, shares this one click handler, which relies
            // on Tag.
            lnk.Click += new EventHandler(this.lnkLable_Click);
            lnk.Enabled = true;
            lnk.AutoSize = true;
            lnk.DisabledLinkColor = System.Drawing.Color.Black;
            lnk.LinkBehavior = LinkBehavior.HoverUnderline;

            base.Controls.Add(lnk);
            lnk.Show();

            return lnk;
        }

        /// <summary>
        /// 创建页码超链接
        /// </summary>
        /// <param name="totalPage">页码总数</param>
        private void CreatePageLabels(int totalPage)
        {
            if (totalPage <= 0)
            {
                return;
            }

            //创建页码
            for (int i = 1; i <= totalPage; i++)
            {
                // Page links are created in order, so the link for page i ends up at Controls
                // index i - 1.
                CreateLinkLabel(i.ToString(), i);
            }
        }

        /// <summary>
        /// 分页超链接点击事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件参数</param>
        private void lnkLable_Click(object sender, EventArgs e)
        {
            if (sender is LinkLabel)
            {
                LinkLabel lnk = sender as LinkLabel;
                // For previous and next the Tag holds curPage - 1 or curPage + 1, so they report a
                // neighbouring page like any number link.
                int page = DataConvert.ToInt(lnk.Tag);
                if (this.PageChanged != null)
                {
                    PageChanged(page);
                }
            }
        }

        /// <summary>
        /// 页码超链接排序
        /// </summary>
        /// <param name="totalPage">页码总数</param>
        /// <param name="curPage">当前页码</param>
        private void SortPageLabel(int totalPage, int curPage)
        {
            int left = 5;
            int top = 5;
            
            //设置上一页
            LinkLabel lnk = CreateLinkLabel("上一页", curPage - 1);
            lnk.Top = top;
            lnk.Left = left;
            left = left + lnk.Width + 5;

            // On page 1 there is no earlier page, and this link would report page 0.
            if (curPage <= 1)
            {
                lnk.Enabled = false;
            }

            //设置页码
            for (int i = 0; i < base.Controls.Count; i++)
            {
                if (base.Controls[i] is LinkLabel)
                {
                    lnk = base.Controls[i] as LinkLabel;
                    //当前为上一页时不再设置
                    if (lnk.Text == "上一页")
                    {
                        continue;
                    }

                    //当前页码为设置中的页码时无法点击
                    if (curPage - 1 == i)
                    {
                        // Index i holds page i + 1, so with totalPage 3 and curPage 2 the link at
                        // index 1 (page 2) is disabled and shown in black.
                        lnk.Enabled = false;
                    }
                    else
                    {
                        lnk.Enabled = true;
                    }

                    lnk.Left = left;
                    lnk.Top = top;
                    // Each link is placed after the one before with a 5-pixel gap, and the final
                    // left value becomes the control width.
                    left = left + lnk.Width + 5;
                }
            }

            //设置下一页
            lnk = CreateLinkLabel("下一页", curPage + 1);
            lnk.Top = top;
            lnk.Left = left;
            left = left + lnk.Width + 5;

            // On the last page, or past it, the next link is disabled.
            if (curPage >=  totalPage)
            {
                lnk.Enabled = false;
            }

            //设置控件宽度以显示页码完整
            base.Width = left;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="totalPage">页码总数</param>
        /// <param name="curPage">当前页号</param>
        public void Initial(int totalPage, int curPage)
        {
            //清空原有的
            base.Controls.Clear();

            // A page past the end is pulled back to the last page, e.g. curPage 7 with totalPage 5
            // becomes 5, which disables next.
            if (curPage >= totalPage)
            {
                curPage = totalPage;
            }

            // With no pages the control is left empty after clearing.
            if (totalPage <= 0)
            {
                return;
            }

            //创建页码
            CreatePageLabels(totalPage);
            //分页超链接排序
            SortPageLabel(totalPage, curPage);
        }
    }
}
