/*
 * Lets the user pick one platform's category from a tree that is filled lazily. Each node starts
 * with an empty placeholder child, and its real children are fetched from the presenter on first
 * expansion. A keyword search replaces the tree with a flat, non-expandable list of matches, and
 * an empty search brings the roots back. ShowUseDialog resets state, shows the dialog modally, and
 * returns the chosen id, or 0 when cancelled.
 */
namespace Views.UseDialog
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 商品类目选择窗体：按平台逐级展开系统类目（展开时向展示器取下级），可按关键字搜索，确定后返回所选类目编号
    /// </summary>
    internal class UseDialogForm : XtraForm, IUseDialogView, IViewBase
    {
        private Label labelKeyword;
        private TextBox textKeyword;
        private Button buttonSearch;
        private TreeView treeSorts;
        private Label labelPath;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// 当前平台
        /// </summary>
        private int sysId;

        /// <summary>
        /// 限定的上级类目，为空时从顶级类目开始
        /// </summary>
        private IList<int> parentIds;

        /// <summary>
        /// 确定时所选的类目编号
        /// </summary>
        private int selectedId;

        public UseDialogForm()
        {
            this.InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public Presenters.SortSelect.ISortSelectPresenter Presenter { get; set; }

        public int ShowUseDialog(int sysId)
        {
            // Without a parent list, the tree starts at the top-level categories.
            return this.ShowUseDialog(sysId, null);
        }

        public int ShowUseDialog(int sysId, IList<int> parentIdList)
        {
            this.sysId = sysId;
            this.parentIds = parentIdList;
            this.selectedId = 0;
            // The keyword is cleared so a reused form starts from the roots rather than a stale
            // search.
            this.textKeyword.Text = string.Empty;
            this.LoadRoots();
            if (this.ShowDialog() != DialogResult.OK)
            {
                // Any result other than OK, including closing the window, gives 0.
                return 0;
            }
            return this.selectedId;
        }

        /// <summary>
        /// 顶级类目，或限定上级类目下的类目
        /// </summary>
        private void LoadRoots()
        {
            List<Sys_sysSort> roots = new List<Sys_sysSort>();
            // A null list and an empty list both mean the top level, which is requested with
            // parent id 0.
            if (this.parentIds == null || this.parentIds.Count <= 0)
            {
                roots.AddRange(this.Presenter.GetSortList(this.sysId, 0));
            }
            else
            {
                foreach (int parentId in this.parentIds)
                {
                    // Children of several parents are joined, in list order, into one root level;
                    // duplicates are kept.
                    roots.AddRange(this.Presenter.GetSortList(this.sysId, parentId));
                }
            }
            this.ShowSorts(roots, true);
        }

        /// <summary>
        /// 把类目列表放进树；可展开时先挂一个空子节点，展开时再取下级
        /// </summary>
        private void ShowSorts(IList<Sys_sysSort> sorts, bool expandable)
        {
            this.treeSorts.BeginUpdate();
            // The whole tree is replaced, so expanded branches and the selection are lost on every
            // reload.
            this.treeSorts.Nodes.Clear();
            foreach (Sys_sysSort sort in sorts)
            {
                this.treeSorts.Nodes.Add(this.CreateNode(sort, expandable));
            }
            this.treeSorts.EndUpdate();
            // The path label is cleared because no node is selected after a reload.
            this.labelPath.Text = string.Empty;
        }

        private TreeNode CreateNode(Sys_sysSort sort, bool expandable)
        {
            TreeNode node = new TreeNode(sort.Name);
            node.Tag = sort;
            if (expandable)
            {
                // The placeholder has no Tag, which is how BeforeExpand and the OK check tell it
                // apart from a real category. It also makes the expand sign appear before the
                // children are known.
                node.Nodes.Add(new TreeNode());
            }
            return node;
        }

        private void treeSorts_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // 只挂着空子节点时才去取下级
            if (e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
            {
                return;
            }
            // After this the node holds real children or none, so later expansions skip the fetch.
            // A category with no children loses its expand sign.
            e.Node.Nodes.Clear();
            Sys_sysSort parent = (Sys_sysSort)e.Node.Tag;
            foreach (Sys_sysSort sort in this.Presenter.GetSortList(this.sysId, parent.Id))
            {
                // Children are expandable too, so the tree goes as deep as the presenter keeps
                // returning levels.
                e.Node.Nodes.Add(this.CreateNode(sort, true));
            }
        }

        private void treeSorts_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Sys_sysSort sort = e.Node.Tag as Sys_sysSort;
            // Selecting a placeholder shows no path. Otherwise the node's path is shown with " > "
            // between levels, for example "A > B".
            this.labelPath.Text = sort == null ? string.Empty : e.Node.FullPath.Replace(this.treeSorts.PathSeparator, " > ");
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            string keyword = this.textKeyword.Text.Trim();
            if (keyword.Length <= 0)
            {
                this.LoadRoots();
                return;
            }
            // Search results are not expandable, so a match is picked directly from the flat list.
            this.ShowSorts(this.Presenter.SearchSortList(this.sysId, keyword), false);
        }

        /// <summary>
        /// Also reached by double-clicking the tree, because the tree's DoubleClick is wired to
        /// this handler.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Rejects both an empty selection and a selected placeholder node.
            if (this.treeSorts.SelectedNode == null || this.treeSorts.SelectedNode.Tag == null)
            {
                XtraMessageBox.Show("请选择类目");
                return;
            }
            this.selectedId = ((Sys_sysSort)this.treeSorts.SelectedNode.Tag).Id;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelKeyword = new Label();
            this.textKeyword = new TextBox();
            this.buttonSearch = new Button();
            this.treeSorts = new TreeView();
            this.labelPath = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelKeyword.Location = new Point(12, 15);
            this.labelKeyword.AutoSize = true;
            this.labelKeyword.Text = "关键字：";

            this.textKeyword.Location = new Point(70, 12);
            this.textKeyword.Size = new Size(240, 21);

            this.buttonSearch.Location = new Point(316, 10);
            this.buttonSearch.Size = new Size(70, 25);
            this.buttonSearch.Text = "搜索";
            this.buttonSearch.Click += new EventHandler(this.buttonSearch_Click);

            this.treeSorts.Location = new Point(12, 42);
            this.treeSorts.Size = new Size(374, 300);
            this.treeSorts.HideSelection = false;
            this.treeSorts.BeforeExpand += new TreeViewCancelEventHandler(this.treeSorts_BeforeExpand);
            this.treeSorts.AfterSelect += new TreeViewEventHandler(this.treeSorts_AfterSelect);
            this.treeSorts.DoubleClick += new EventHandler(this.buttonOk_Click);

            this.labelPath.Location = new Point(12, 350);
            this.labelPath.Size = new Size(374, 18);

            this.buttonOk.Location = new Point(220, 374);
            this.buttonOk.Size = new Size(80, 26);
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);

            this.buttonCancel.Location = new Point(306, 374);
            this.buttonCancel.Size = new Size(80, 26);
            this.buttonCancel.Text = "取消";
            this.buttonCancel.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(398, 412);
            this.Controls.Add(this.labelKeyword);
            this.Controls.Add(this.textKeyword);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.treeSorts);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "选择商品类目";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
