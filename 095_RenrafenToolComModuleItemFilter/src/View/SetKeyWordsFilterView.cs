/*
 * Modal dialog that lists the user's filter keywords as checkboxes and hands the checked names to
 * ISetKeyWordsFilterPresenter. RefreshKeywordPanel builds one KeyWordsCheckView per keyword, names
 * it "userKeyWord" and keeps the entity in Tag; every other handler finds the rows again by that
 * name. The select-all, invert and clear links change both the checkbox and the entity's Selected
 * flag, while OK, delete and add read only the checkbox states. The presenter assigns the property
 * below and calls RefreshKeywordPanel before showing the form, and again after a delete and after
 * a confirmed addition.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    /// <summary>
    /// 商品过滤
    /// </summary>
    public partial class SetKeyWordsFilterView : XtraForm
    {
        /// <summary>
        /// 是否为非自动过滤（人工过滤）
        /// </summary>
        private bool _isNotAutomatic = false;
        public SetKeyWordsFilterView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Must be assigned before the form is shown, because the OK, delete and add handlers call
        /// through it.
        /// </summary>
        public ISetKeyWordsFilterPresenter SetKeyWordsFilterPresenter { get; set; }

        /// <summary>
        /// 全选
        /// </summary>
        private void linkAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Find with false searches only the panel's direct children, which is where
            // RefreshKeywordPanel puts each row.
            Control[] userWords = this.flowLayoutPanel1.Controls.Find("userKeyWord", false);
            if (userWords != null && userWords.Length > 0)
            {
                foreach (Control c in userWords)
                {
                    if (c is KeyWordsCheckView)
                    {
                        KeyWordsCheckView keyWordsCheckView = (KeyWordsCheckView)c;
                        var userKeyword = keyWordsCheckView.Tag as User_keyWord;
                        // Both the entity in Tag and the visible checkbox are set, keeping the two
                        // in step.
                        userKeyword.Selected = true;
                        keyWordsCheckView.Selected(true);
                    }
                }
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        private void linkReverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control[] userWords = this.flowLayoutPanel1.Controls.Find("userKeyWord", false);
            if (userWords != null && userWords.Length > 0)
            {
                foreach (Control c in userWords)
                {
                    if (c is KeyWordsCheckView)
                    {
                        KeyWordsCheckView keyWordsCheckView = (KeyWordsCheckView)c;
                        var userKeyword = keyWordsCheckView.Tag as User_keyWord;
                        // The current checkbox state decides the flip: a checked row becomes
                        // unchecked, and an unchecked row becomes checked.
                        if (keyWordsCheckView.ckKeyWordsId.Checked)
                        {
                            userKeyword.Selected = false;
                            keyWordsCheckView.Selected(false);
                        }
                        else
                        {
                            userKeyword.Selected = true;
                            keyWordsCheckView.Selected(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全不选
        /// </summary>
        private void linkAllFalse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Control[] userWords = this.flowLayoutPanel1.Controls.Find("userKeyWord", false);
            if (userWords != null && userWords.Length > 0)
            {
                foreach (Control c in userWords)
                {
                    if (c is KeyWordsCheckView)
                    {
                        KeyWordsCheckView keyWordsCheckView = (KeyWordsCheckView)c;
                        var userKeyword = keyWordsCheckView.Tag as User_keyWord;
                        userKeyword.Selected = false;
                        keyWordsCheckView.Selected(false);
                    }
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>

        private void btnOK_Click(object sender, EventArgs e)
        {
            IList<String> userKeyWord = GetViewSelectKeyWords();
            // A non-empty selection is matched through the presenter, which also stores it as the
            // selected keywords. An empty selection shows a prompt and leaves the dialog open.
            if (userKeyWord.Count > 0 && userKeyWord != null)
            {
                int totalFilter = SetKeyWordsFilterPresenter.CapacityFilterItem(userKeyWord);
                // In manual mode the dialog closes with Yes even when nothing matched, and the
                // presenter computes the count again afterwards.
                if (_isNotAutomatic)
                {
                    DialogResult = DialogResult.Yes;
                    Close();
                    return;
                }
                else
                {
                    // With no matches the form closes without setting DialogResult, so ShowDialog
                    // returns Cancel and the presenter treats it as not confirmed.
                    if (totalFilter == 0)
                    {
                        XtraMessageBox.Show("未找到符合条件的商品", "提示");
                        Close();
                        return;
                    }
                    else
                        if (XtraMessageBox.Show("有" + totalFilter + "条商品符合过滤条件，需要删除。您确定要删除这些商品吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // Reached only when the user accepts the count, for example 5 matches
                            // and OK. Cancel on the message box keeps the dialog open so the
                            // selection can be changed.
                            DialogResult = DialogResult.Yes;
                            Close();
                            return;
                        }
                }
            }
            else
            {
                XtraMessageBox.Show("请先勾选删除商品的关键字", "提示");
            }


        }

        /// <summary>
        /// 删除关键字
        /// </summary>
        private void btnDeleteUserKeyword_Click(object sender, EventArgs e)
        {
            IList<String> checkeKeyWordsList = GetViewSelectKeyWords();
            if (checkeKeyWordsList != null && checkeKeyWordsList.Count != 0)
            {
                DialogResult Result = XtraMessageBox.Show("确定删除勾选的这些关键字吗？", "提示", MessageBoxButtons.OKCancel);
                if (Result == DialogResult.OK)
                {
                    // The presenter deletes the names and rebuilds the panel; cancelling the
                    // confirmation changes nothing.
                    SetKeyWordsFilterPresenter.DeleteUserKeyword(checkeKeyWordsList);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("请勾选需要删除的关键字", "提示");
            }

        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // An explicit No gives the presenter a non-Yes result, just as closing in any other
            // way does.
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// 跳转新增关键字
        /// </summary>
        private void btnAddKeyWord_Click(object sender, EventArgs e)
        {
            // Passes the currently checked names to the add dialog as its preselected keywords.
            SetKeyWordsFilterPresenter.UserAddKeywordView(GetViewSelectKeyWords());
        }

        /// <summary>
        /// Clears the panel first, so a null or empty list leaves no rows. The mode flag is kept
        /// for the OK button.
        /// </summary>
        public void RefreshKeywordPanel(IList<User_keyWord> userKeyWordList, bool isNotAutomatic)
        {
            _isNotAutomatic = isNotAutomatic;
            flowLayoutPanel1.Controls.Clear();
            if (userKeyWordList != null && userKeyWordList.Count > 0)
            {
                foreach (var userKeyWord in userKeyWordList)
                {
                    KeyWordsCheckView keyWordsCheckView = new KeyWordsCheckView();
                    if (userKeyWord.Selected)
                    {
                        keyWordsCheckView.ckKeyWordsId.Checked = true;
                    }
                    // This fixed name is how the link and button handlers find the rows later
                    // through Controls.Find.
                    keyWordsCheckView.Name = "userKeyWord";
                    keyWordsCheckView.Tag = userKeyWord;
                    keyWordsCheckView.lblKeyWordsName.Text = userKeyWord.Name;
                    flowLayoutPanel1.Controls.Add(keyWordsCheckView);
                }
            }
        }

        private IList<string> GetViewSelectKeyWords()
        {
            Control[] userWords = this.flowLayoutPanel1.Controls.Find("userKeyWord", false);
            IList<string> checkeKeyWordsList = new List<string>();
            foreach (Control c in userWords)
            {
                // The direct cast relies on every row named userKeyWord being a KeyWordsCheckView,
                // as RefreshKeywordPanel creates them. Names are read from the Tag entity in panel
                // order.
                KeyWordsCheckView keyWordsCheckView = (KeyWordsCheckView)c;
                User_keyWord userKeyword = keyWordsCheckView.Tag as User_keyWord;
                if (keyWordsCheckView.ckKeyWordsId.Checked)
                {
                    checkeKeyWordsList.Add(userKeyword.Name);
                }
            }
            return checkeKeyWordsList;
        }
    }
}
