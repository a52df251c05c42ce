/*
 * Modal dialog for adding keywords to filter sysID. Keywords can be typed into tbKeyWord as
 * comma-separated text or ticked from a paged, searchable list of shared keywords. Every page load
 * goes through ShowGatherKeyWord: it asks AddKeyWordsPresenter for one page, rebuilds the tiles in
 * flowLayoutPanel1 and refreshes totalPage. The paging links and the jump box only change
 * pageIndex and then call it. OK merges the typed and ticked words, passes them to the presenter,
 * and closes with Yes only when the presenter reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    public partial class AddKeyWordsView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Filter id set by ShowView and sent with every page request and save.
        /// </summary>
        public int sysID;
        //////当前页码
        public int pageIndex = 1;
        //////每页总数
        public int pageSize = 30;
        /// <summary>
        /// Filled through the out parameter on every ShowGatherKeyWord call. The paging handlers
        /// and the jump box use it as the last valid page.
        /// </summary>
        private int totalPage;  //页面总数

        public AddKeyWordsView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region 事件、方法

        /// <summary>
        /// Must be set before ShowView, because page loads and saves call through it. The
        /// presenter's constructor assigns it.
        /// </summary>
        public IAddKeyWordsPresenter AddKeyWordsPresenter
        {
            get;
            set;
        }

        // 查询.
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An empty search turns on all four paging links. With a search term, the two backward
            // links are turned off because the search restarts at page 1. ShowGatherKeyWord then
            // turns all four off when there are at most one page.
            if (string.IsNullOrEmpty(tbGatherKeyWord.Text.Trim().ToString()))
            {
                lbllinkNextPage.Enabled = true;
                lbllinkPage.Enabled = true;
                lbllinkPreviousPage.Enabled = true;
                lbllinkBackPage.Enabled = true;
            }
            else
            {
                lbllinkNextPage.Enabled = false;
                lbllinkPage.Enabled = false;
                lbllinkPreviousPage.Enabled = true;
                lbllinkBackPage.Enabled = true;
            }
            pageIndex = 1;
            this.ShowGatherKeyWord(pageIndex, pageSize);

            // A zero page count after the reload means nothing matched the search text.
            if (totalPage <= 0)
            {
                XtraMessageBox.Show("目前不存在该关键词", "提示");
            }
        }

        // 确定.
        private void btnOK_Click(object sender, EventArgs e)
        {
            IList<string> list = new List<string>();

            //用户输入的关键词
            if (tbKeyWord.Text.Trim() != "")
            {
                // Splits on both the full-width and the ASCII comma, so "苹果，梨,abc" gives three
                // keywords. Empty pieces, such as the one between two commas, are kept.
                string userKeyWords = Renrafen.CommonUtil.DataConvert.ToString(tbKeyWord.Text).Trim();
                string[] name = userKeyWords.Split(new char[] { '，', ',' });
                foreach (string str in name)
                {
                    // One piece over 10 characters cancels the whole save, including any ticked
                    // keywords.
                    if (str.Length > 10)
                    {
                        XtraMessageBox.Show("不超过十个字符", "提示");
                        return;
                    }
                    list.Add(str);
                }
            }
            //已定义关键词
            Control[] usercon = flowLayoutPanel1.Controls.Find("gatherKeyWord", false);
            if ((usercon != null) && (usercon.Length > 0))
            {
                foreach (Control con in usercon)
                {
                    KeyWordsCheckView con1 = (KeyWordsCheckView)con;
                    Gather_keyWord gatherWord = con1.Tag as Gather_keyWord;

                    if (con1.ckKeyWordsId.Checked)
                    {
                        list.Add(gatherWord.Name);
                    }
                }
            }

            // Non-blank text always adds at least one piece, so in practice this fires only when
            // nothing was typed and nothing was ticked.
            if ((list.Count == 0) && (tbKeyWord.Text.Trim() == ""))
            {
                XtraMessageBox.Show("请先输入或勾选关键字信息", "提示");
                return;
            }

            // On a false result the dialog stays open with no message.
            if (AddKeyWordsPresenter.AddUserKeyWord(sysID, list))
            {
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }     
        }

        // 取消.
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ShowView returns this result to the caller.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        // 全选.
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Finds the tiles by the shared name "gatherKeyWord" among the panel's direct
            // children, so only the current page is affected.
            Control[] usercon = flowLayoutPanel1.Controls.Find("gatherKeyWord", false);
            if ((usercon != null) && (usercon.Length > 0))
            {
                foreach (Control con in usercon)
                {
                    if (con is KeyWordsCheckView)
                    {
                        KeyWordsCheckView con1 = (KeyWordsCheckView)con;
                        Gather_keyWord gatherWord = con1.Tag as Gather_keyWord;
                        con1.Selected(true);
                    }
                }
            }
        }

        // 反选.
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control[] usercon = flowLayoutPanel1.Controls.Find("gatherKeyWord", false);

            if ((usercon != null) && (usercon.Length > 0))
            {
                foreach (Control con in usercon)
                {
                    if (con is KeyWordsCheckView)
                    {
                        KeyWordsCheckView con1 = (KeyWordsCheckView)con;
                        Gather_keyWord gatherWord = con1.Tag as Gather_keyWord;

                        // Flips each tile's own state, so ticked tiles become unticked and
                        // unticked tiles become ticked.
                        if (con1.ckKeyWordsId.Checked)
                        {
                            con1.Selected(false);
                        }
                        else
                        {
                            con1.Selected(true);
                        }
                    }
                }
            }
        }

        // 全不选.
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control[] usercon = flowLayoutPanel1.Controls.Find("gatherKeyWord", false);
            if ((usercon != null) && (usercon.Length > 0))
            {
                foreach (Control con in usercon)
                {
                    if (con is KeyWordsCheckView)
                    {
                        KeyWordsCheckView con1 = (KeyWordsCheckView)con;
                        Gather_keyWord gatherWord = con1.Tag as Gather_keyWord;
                        con1.Selected(false);
                    }
                }
            }
        }

        // 首页.
        private void lbllinkPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lbllinkPreviousPage.Enabled = true;
            lbllinkBackPage.Enabled = true;
            lbllinkNextPage.Enabled = false;
            lbllinkPage.Enabled = false;
            pageIndex = 1;
            this.ShowGatherKeyWord(pageIndex, pageSize);
            // ShowGatherKeyWord has already written this same text. Link states set here are
            // overridden when there is only one page.
            lblTotalPage.Text = "共" + totalPage + "页,当前第" + pageIndex + "页";
        }

        // 上一页.
        private void lbllinkNextPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lbllinkPreviousPage.Enabled = true;
            lbllinkBackPage.Enabled = true;

            // This handler moves back one page. On page 1 it stays there and only reloads.
            if (pageIndex == 1)
            {
                lbllinkNextPage.Enabled = false;    //上一页
                lbllinkPage.Enabled = false;        //首页
            }

            if (pageIndex > 1)
            {
                pageIndex--;
                // For example, going from page 2 to page 1 turns off this link and the first-page
                // link.
                if (pageIndex == 1)
                {
                    lbllinkNextPage.Enabled = false;
                    lbllinkPage.Enabled = false;
                }
            }

            this.ShowGatherKeyWord(pageIndex, pageSize);
        }

        // 下一页.
        private void lbllinkPreviousPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lbllinkNextPage.Enabled = true;
            lbllinkPage.Enabled = true;

            // This handler moves forward one page. If already on the last page it reloads the same
            // page. For example, with totalPage 5, going from page 4 to 5 turns off the two
            // forward links.
            if (pageIndex == totalPage)
            {
                lbllinkPreviousPage.Enabled = false;    //下一页
                lbllinkBackPage.Enabled = false;        //尾页
            }
            else
            {
                pageIndex++;
                if (pageIndex == totalPage)
                {
                    lbllinkPreviousPage.Enabled = false;    //下一页
                    lbllinkBackPage.Enabled = false;        //尾页
                }
            }
            this.ShowGatherKeyWord(pageIndex, pageSize);
        }

        // 尾页.
        private void lbllinkBackPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lbllinkNextPage.Enabled = true;
            lbllinkPage.Enabled = true;
            lbllinkPreviousPage.Enabled = false;    //下一页
            lbllinkBackPage.Enabled = false;        //尾页
            // Jumps to the page count reported by the previous load.
            pageIndex = totalPage;
            this.ShowGatherKeyWord(pageIndex, pageSize);
        }

        // 展示词库关键字
        private void ShowGatherKeyWord(int pageIndex, int pageSize)
        {
            // Clearing first means ticks from an earlier page are dropped.
            flowLayoutPanel1.Controls.Clear();
            string KeyName = Renrafen.CommonUtil.DataConvert.ToString(tbGatherKeyWord.Text).Trim();
            IList<Gather_keyWord> gatherKeyWord = AddKeyWordsPresenter.GetGatherKeyWord(sysID, KeyName, pageIndex, pageSize, out totalPage);

            if ((gatherKeyWord != null) && (gatherKeyWord.Count > 0))
            {
                foreach (Gather_keyWord item in gatherKeyWord)
                {
                    KeyWordsCheckView gatherKeyWords = new KeyWordsCheckView();
                    // Every tile gets the same name so the select-all, invert, clear and OK
                    // handlers can find them with Controls.Find.
                    gatherKeyWords.Name = "gatherKeyWord";
                    gatherKeyWords.Tag = item;
                    gatherKeyWords.lblKeyWordsName.Text = item.Name;
                    flowLayoutPanel1.Controls.Add(gatherKeyWords);
                }
            }
            lblTotalPage.Text = "共" + totalPage + "页,当前第" + pageIndex + "页";
            // With zero or one page, no paging link is usable. In other cases the calling handler
            // decides the link states.
            if (totalPage == 1 || totalPage == 0)
            {
                lbllinkNextPage.Enabled = false;
                lbllinkPage.Enabled = false;
                lbllinkPreviousPage.Enabled = false;
                lbllinkBackPage.Enabled = false;
            }
        }

        /// <summary>
        /// 展示AddKeyWords
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowView(int sysId)
        {
            // sysID must be set before the first load because ShowGatherKeyWord sends it. The
            // first page is loaded before the dialog opens, and ShowDialog then blocks until OK or
            // Cancel closes it.
            sysID = sysId;
            this.ShowGatherKeyWord(pageIndex, pageSize);
            return this.ShowDialog();
        }
        #endregion


        private void txtIndex_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace (char 8) is always allowed, so the length limit below never blocks
            // deleting.
            if (e.KeyChar == (char)8)
            {
                e.Handled = false;
                return;
            }
            // Limits input to as many characters as totalPage has digits; with totalPage 12 at
            // most two characters fit.
            if (txtIndex.Text.Length >= totalPage.ToString().Length)
            {
                e.Handled = true;
                return;
            }
            if (!char.IsNumber(e.KeyChar))
                e.Handled = true;
        }

        private void linkSkip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int num = DataConvert.ToInt(txtIndex.Text.Trim());
            // Only pages 1 to totalPage are accepted. Anything else shows a message and leaves the
            // current page unchanged.
            if (num <= 0 || num > totalPage)
            {
                XtraMessageBox.Show("请输入最大范围以内有效的数字！");
                return;      
            }
            // The field is updated here because ShowGatherKeyWord uses only its parameter.
            pageIndex = num;
            this.ShowGatherKeyWord(num, pageSize);
                     
        }
    }
}
