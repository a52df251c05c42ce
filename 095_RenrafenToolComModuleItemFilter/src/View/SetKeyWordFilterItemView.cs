/*
 * A modal dialog where the user picks blocking keywords and then asks the presenter to filter a
 * given set of items by them. ShowView stores the platform id and item ids, resets the inputs and
 * hides progress. It then loads the user's keyword list, checking the words stored as selected,
 * and blocks in ShowDialog. The presenter must be assigned before ShowView, because loading the
 * list calls it. Words can be typed and saved, or searched in the shared keyword list and added.
 * The progress methods can be called from a worker thread and marshal to the UI thread with
 * Invoke. While progress is visible, the filter and add buttons stay disabled. HideProgressBar
 * re-enables them and reloads the list, which also resets the set of words that were checked at
 * load time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.IView;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemFilter.View
{
    /// <summary>
    /// 关键词过滤商品：勾选用户词库中的屏蔽词(可新增，或从词库查询后加入)，再开始过滤
    /// </summary>
    public class SetKeyWordFilterItemView : XtraForm, ISetKeyWordFilterItemView
    {
        /// <summary>
        /// Every keyword query asks only for page 1 with this size, and the returned page count is
        /// ignored, so at most 1000 words are ever listed.
        /// </summary>
        private const int PageSize = 1000;

        /// <summary>
        /// Platform id passed to every presenter call; it and the item list are replaced on each
        /// ShowView.
        /// </summary>
        private int _sysId;
        private IList<int> _itemIdList = new List<int>();
        /// <summary>
        /// 打开时已选中的关键词，过滤时未再勾选的作为取消选中
        /// </summary>
        private List<string> _selectedKeyWords = new List<string>();

        private CheckedListBox clbUserKeyWords;
        private TextBox txtKeyWord;
        private SimpleButton btnSave;
        private TextBox txtGatherKeyWord;
        private SimpleButton btnSearch;
        private CheckedListBox clbGatherKeyWords;
        private SimpleButton btnAddGather;
        private Label lblProgress;
        private ProgressBar progressBar;
        private SimpleButton btnFilter;
        private SimpleButton btnCancel;

        public SetKeyWordFilterItemView()
        {
            InitializeComponent();
            // Set after InitializeComponent; the designer code itself sets no icon.
            this.Icon = ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Assigned from outside; LoadUserKeyWords calls it without a null check, so it must be set
        /// before ShowView.
        /// </summary>
        public ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter { get; set; }

        public void ShowView(int sysId, IList<int> itemIdList)
        {
            _sysId = sysId;
            _itemIdList = itemIdList;
            // The same form instance can be shown again, so the previous inputs, search results
            // and progress are cleared first.
            txtKeyWord.Text = string.Empty;
            txtGatherKeyWord.Text = string.Empty;
            clbGatherKeyWords.Items.Clear();
            HideProgress();
            LoadUserKeyWords();
            // Blocks until the dialog closes, through Cancel, CloseView or the window's close box.
            this.ShowDialog();
        }

        public void InitialProgressBar(string taskInfo, int maxValue, int minValue)
        {
            if (this.InvokeRequired)
            {
                // Invoke, not BeginInvoke, so the worker waits until the controls are updated
                // before it continues.
                this.Invoke(new Action<string, int, int>(InitialProgressBar), taskInfo, maxValue, minValue);
                return;
            }
            lblProgress.Text = taskInfo;
            // The maximum is kept at least 1, and the value is clamped into 0..Maximum, because
            // ProgressBar throws when the value is out of range; e.g. maxValue 0 and minValue 5
            // give Maximum 1 and Value 1.
            progressBar.Maximum = Math.Max(1, maxValue);
            progressBar.Value = Math.Min(progressBar.Maximum, Math.Max(0, minValue));
            lblProgress.Visible = true;
            progressBar.Visible = true;
            // Keeps a second filter or add from starting while a task is reporting progress;
            // HideProgress turns both buttons back on.
            btnFilter.Enabled = false;
            btnAddGather.Enabled = false;
        }

        public void HideProgressBar()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(HideProgressBar));
                return;
            }
            HideProgress();
            // Reloads so the checks show what was saved during the task, and re-baselines the
            // selected keywords for the next filter.
            LoadUserKeyWords();
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            progressBar.Maximum = Math.Max(1, viewEntity.MaxValue);
            // Same clamping as in InitialProgressBar, since the entity can report a current value
            // above its maximum.
            progressBar.Value = Math.Min(progressBar.Maximum, Math.Max(0, viewEntity.CurValue));
            // The per-step text wins; the general task text is shown only when the step text is
            // null or empty.
            lblProgress.Text = string.IsNullOrEmpty(viewEntity.ProgressInfo) ? viewEntity.TaskInfo : viewEntity.ProgressInfo;
        }

        public void CloseView()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(CloseView));
                return;
            }
            // Calling this after the dialog is already closed does nothing.
            if (this.Visible)
            {
                this.Close();
            }
        }

        private void HideProgress()
        {
            lblProgress.Visible = false;
            progressBar.Visible = false;
            btnFilter.Enabled = true;
            btnAddGather.Enabled = true;
        }

        /// <summary>
        /// 载入用户词库，勾选已选中的关键词
        /// </summary>
        private void LoadUserKeyWords()
        {
            clbUserKeyWords.Items.Clear();
            _selectedKeyWords = new List<string>();
            int totalPage;
            // When the presenter returns null, the list and the selected baseline both stay empty.
            IList<User_keyWord> userKeyWords = SetKeyWordFilterItemPresenter.GetUserKeyWordList(_sysId, string.Empty, 1, PageSize, out totalPage);
            if (userKeyWords == null)
            {
                return;
            }
            foreach (User_keyWord userKeyWord in userKeyWords)
            {
                // Empty names and repeated names are skipped, so for a duplicate the first entry's
                // Selected flag decides the check.
                if (string.IsNullOrEmpty(userKeyWord.Name) || clbUserKeyWords.Items.Contains(userKeyWord.Name))
                {
                    continue;
                }
                clbUserKeyWords.Items.Add(userKeyWord.Name, userKeyWord.Selected);
                if (userKeyWord.Selected)
                {
                    _selectedKeyWords.Add(userKeyWord.Name);
                }
            }
        }

        /// <summary>
        /// 以逗号、空格或换行分隔的关键词
        /// </summary>
        private static IList<string> SplitKeyWords(string text)
        {
            List<string> keyWords = new List<string>();
            // Splits on the ASCII comma, the full-width comma, space, CR and LF, then trims each
            // piece and drops repeats; e.g. "a，b,a\nc" gives a, b, c.
            foreach (string keyWord in text.Split(new char[] { ',', '，', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!keyWords.Contains(keyWord.Trim()))
                {
                    keyWords.Add(keyWord.Trim());
                }
            }
            return keyWords;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            IList<string> keyWords = SplitKeyWords(txtKeyWord.Text);
            // Nothing is sent when the input holds only separators.
            if (keyWords.Count <= 0)
            {
                XtraMessageBox.Show("请输入关键词", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The words are first saved to the user's list and then passed to
            // UpdateUserFilterKeyWord; afterwards the list is reloaded, so they appear with their
            // stored check state.
            SetKeyWordFilterItemPresenter.SaveUserKeyWord(_sysId, keyWords);
            SetKeyWordFilterItemPresenter.UpdateUserFilterKeyWord(_sysId, keyWords);
            txtKeyWord.Text = string.Empty;
            LoadUserKeyWords();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Each search replaces the previous results; the search text is trimmed, and an empty
            // text is passed through as is.
            clbGatherKeyWords.Items.Clear();
            int totalPage;
            IList<Gather_keyWord> gatherKeyWords = SetKeyWordFilterItemPresenter.GetGatherKeyWord(_sysId, txtGatherKeyWord.Text.Trim(), 1, PageSize, out totalPage);
            if (gatherKeyWords == null)
            {
                return;
            }
            foreach (Gather_keyWord gatherKeyWord in gatherKeyWords)
            {
                if (!string.IsNullOrEmpty(gatherKeyWord.Name) && !clbGatherKeyWords.Items.Contains(gatherKeyWord.Name))
                {
                    // Search results always start unchecked; only the checked ones are sent by the
                    // add button.
                    clbGatherKeyWords.Items.Add(gatherKeyWord.Name, false);
                }
            }
        }

        private void btnAddGather_Click(object sender, EventArgs e)
        {
            List<string> keyWords = new List<string>();
            foreach (object item in clbGatherKeyWords.CheckedItems)
            {
                // The items were added as strings, so ToString gives back the keyword itself.
                keyWords.Add(item.ToString());
            }
            if (keyWords.Count <= 0)
            {
                XtraMessageBox.Show("请勾选词库中的关键词", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The user list is not reloaded here, so added words do not show until the next
            // reload.
            SetKeyWordFilterItemPresenter.AddGatherKeyWord(_sysId, keyWords);
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            List<string> checkedKeyWords = new List<string>();
            foreach (object item in clbUserKeyWords.CheckedItems)
            {
                checkedKeyWords.Add(item.ToString());
            }
            List<string> cancelKeyWords = new List<string>();
            // Cancelled words are those checked at load time but unchecked now; e.g. loaded with a
            // and b checked, the user unchecks b and checks c, so checked is a, c and cancelled is
            // b.
            foreach (string keyWord in _selectedKeyWords)
            {
                if (!checkedKeyWords.Contains(keyWord))
                {
                    cancelKeyWords.Add(keyWord);
                }
            }
            SetKeyWordFilterItemPresenter.FilterItemByItemId(_sysId, _itemIdList, checkedKeyWords, cancelKeyWords);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.clbUserKeyWords = new CheckedListBox();
            this.txtKeyWord = new TextBox();
            this.btnSave = new SimpleButton();
            this.txtGatherKeyWord = new TextBox();
            this.btnSearch = new SimpleButton();
            this.clbGatherKeyWords = new CheckedListBox();
            this.btnAddGather = new SimpleButton();
            this.lblProgress = new Label();
            this.progressBar = new ProgressBar();
            this.btnFilter = new SimpleButton();
            this.btnCancel = new SimpleButton();
            Label lblUser = new Label();
            Label lblGather = new Label();
            this.SuspendLayout();

            lblUser.AutoSize = true;
            lblUser.Location = new Point(12, 12);
            lblUser.Text = "我的屏蔽词(勾选的关键词用于过滤商品)";
            this.clbUserKeyWords.CheckOnClick = true;
            this.clbUserKeyWords.Location = new Point(12, 32);
            this.clbUserKeyWords.Size = new Size(280, 260);
            this.txtKeyWord.Location = new Point(12, 302);
            this.txtKeyWord.Size = new Size(180, 21);
            this.btnSave.Location = new Point(200, 300);
            this.btnSave.Size = new Size(92, 25);
            this.btnSave.Text = "添加并上传";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);

            lblGather.AutoSize = true;
            lblGather.Location = new Point(310, 12);
            lblGather.Text = "关键词词库";
            this.txtGatherKeyWord.Location = new Point(310, 32);
            this.txtGatherKeyWord.Size = new Size(180, 21);
            this.btnSearch.Location = new Point(498, 30);
            this.btnSearch.Size = new Size(74, 25);
            this.btnSearch.Text = "查询";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.clbGatherKeyWords.CheckOnClick = true;
            this.clbGatherKeyWords.Location = new Point(310, 62);
            this.clbGatherKeyWords.Size = new Size(262, 230);
            this.btnAddGather.Location = new Point(310, 300);
            this.btnAddGather.Size = new Size(120, 25);
            this.btnAddGather.Text = "加入我的屏蔽词";
            this.btnAddGather.Click += new EventHandler(this.btnAddGather_Click);

            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new Point(12, 338);
            this.progressBar.Location = new Point(12, 356);
            this.progressBar.Size = new Size(560, 16);

            this.btnFilter.Location = new Point(416, 384);
            this.btnFilter.Size = new Size(74, 26);
            this.btnFilter.Text = "开始过滤";
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            this.btnCancel.Location = new Point(498, 384);
            this.btnCancel.Size = new Size(74, 26);
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.ClientSize = new Size(584, 422);
            this.Controls.Add(lblUser);
            this.Controls.Add(this.clbUserKeyWords);
            this.Controls.Add(this.txtKeyWord);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(lblGather);
            this.Controls.Add(this.txtGatherKeyWord);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.clbGatherKeyWords);
            this.Controls.Add(this.btnAddGather);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "关键词过滤商品";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
