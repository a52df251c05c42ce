/*
 * A modal dialog that shows how many products contain blocked keywords and lets the user choose
 * whether to filter them. ShowView records the platform id and the source ids, or clears the ids,
 * then shows the count. The link either reruns the filter through SetKeyWordFilterItemPresenter
 * when source ids were given, or calls SetKeyWordsFilterPresenter.NewSetKeyWordAndFilter. Whoever
 * creates the view must set the presenter that the link will need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    /// <summary>
    /// 智能过滤的检查结果：显示含屏蔽词的商品数，“过滤”返回Yes，“不过滤”返回No；
    /// “修改关键词”打开关键词设置，重新过滤后返回Yes
    /// </summary>
    public class CheckResultView : XtraForm, ICheckResultView
    {
        private int _sysId;
        private IList<int> _sourceItemIdList;

        private Label lblResult;
        private LinkLabel linkSetKeyWords;
        private SimpleButton btnYes;
        private SimpleButton btnNo;

        public CheckResultView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter { get; set; }

        public ISetKeyWordsFilterPresenter SetKeyWordsFilterPresenter { get; set; }

        public DialogResult ShowView(int result, int sysId, IList<int> sourceItemIdList)
        {
            _sysId = sysId;
            _sourceItemIdList = sourceItemIdList;
            return ShowResult(result);
        }

        public DialogResult ShowView(int result)
        {
            // Clearing the ids makes the link take the SetKeyWordsFilterPresenter branch.
            _sourceItemIdList = null;
            return ShowResult(result);
        }

        private DialogResult ShowResult(int result)
        {
            lblResult.Text = string.Format("检测到{0}条商品含有屏蔽关键词，是否过滤这些商品？", result);
            // ShowDialog blocks until a button, the link or the close box ends the dialog; closing
            // from the title bar returns Cancel.
            return this.ShowDialog();
        }

        private void linkSetKeyWords_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With source ids, the filter is rerun and the dialog always closes with Yes.
            // Otherwise it closes with Yes only when NewSetKeyWordAndFilter returns zero or more;
            // a negative result leaves it open.
            if (_sourceItemIdList != null)
            {
                SetKeyWordFilterItemPresenter.StartFilter(_sysId, _sourceItemIdList);
                this.DialogResult = DialogResult.Yes;
            }
            else if (SetKeyWordsFilterPresenter.NewSetKeyWordAndFilter(false) >= 0)
            {
                this.DialogResult = DialogResult.Yes;
            }
        }

        /// <summary>
        /// Enter acts as the filter button and returns Yes, and Esc acts as the other button and
        /// returns No, through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblResult = new Label();
            this.linkSetKeyWords = new LinkLabel();
            this.btnYes = new SimpleButton();
            this.btnNo = new SimpleButton();
            this.SuspendLayout();

            this.lblResult.Location = new Point(16, 20);
            this.lblResult.Size = new Size(330, 40);
            this.linkSetKeyWords.AutoSize = true;
            this.linkSetKeyWords.Location = new Point(16, 76);
            this.linkSetKeyWords.Text = "修改关键词";
            this.linkSetKeyWords.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkSetKeyWords_LinkClicked);
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(190, 70);
            this.btnYes.Size = new Size(74, 26);
            this.btnYes.Text = "过滤";
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(272, 70);
            this.btnNo.Size = new Size(74, 26);
            this.btnNo.Text = "不过滤";

            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(362, 110);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.linkSetKeyWords);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "智能过滤";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
