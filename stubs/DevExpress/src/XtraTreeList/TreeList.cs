// Stand-in for DevExpress 8.2 (DevExpress.XtraTreeList) on the WinForms tree view: a tree whose
// nodes hold one value per column. AppendNode adds a node (parent -1: a root node) that shows its
// value of the first visible column; Selection is the selected node; SelectionChanged follows it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A tree of nodes with a value per column.</summary>
    public class TreeList : TreeView, ISupportInitialize
    {
        private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly Dictionary<int, TreeListNode> nodesById = new Dictionary<int, TreeListNode>();
        private readonly TreeListOptionsView optionsView;
        private readonly TreeListOptionsSelection optionsSelection = new TreeListOptionsSelection();
        private readonly TreeListOptionsBehavior optionsBehavior;
        private int nextNodeId;

        public TreeList()
        {
            this.HideSelection = false;
            this.FullRowSelect = true;
            this.optionsView = new TreeListOptionsView(this);
            this.optionsBehavior = new TreeListOptionsBehavior(this);
        }

        public event EventHandler SelectionChanged;

        public TreeListColumnCollection Columns
        {
            get { return this.columns; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return this.repositoryItems; }
        }

        public TreeListOptionsView OptionsView
        {
            get { return this.optionsView; }
        }

        public TreeListOptionsSelection OptionsSelection
        {
            get { return this.optionsSelection; }
        }

        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return this.optionsBehavior; }
        }

        /// <summary>The selected nodes.</summary>
        [Browsable(false)]
        public TreeListMultiSelection Selection
        {
            get
            {
                List<TreeListNode> selected = new List<TreeListNode>();
                TreeListNode node = this.SelectedNode as TreeListNode;
                if (node != null)
                {
                    selected.Add(node);
                }
                return new TreeListMultiSelection(selected);
            }
        }

        /// <summary>Adds a node with one value per column under the node with id <paramref name="parentNodeId"/> (-1: at the root).</summary>
        public TreeListNode AppendNode(object nodeData, int parentNodeId)
        {
            TreeListNode node = new TreeListNode(this, this.nextNodeId++, nodeData as object[] ?? new object[] { nodeData });
            node.Text = node.GetDisplayText(this.FirstVisibleColumnIndex());
            TreeListNode parent;
            if (parentNodeId >= 0 && this.nodesById.TryGetValue(parentNodeId, out parent))
            {
                parent.Nodes.Add(node);
            }
            else
            {
                this.Nodes.Add(node);
            }
            this.nodesById[node.Id] = node;
            return node;
        }

        public void BeginUnboundLoad()
        {
            this.BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            this.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The index in Columns of the column named <paramref name="fieldName"/>, or -1.</summary>
        internal int ColumnIndexOf(string fieldName)
        {
            for (int i = 0; i < this.columns.Count; i++)
            {
                if (string.Equals(this.columns[i].FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            EventHandler handler = this.SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private int FirstVisibleColumnIndex()
        {
            int best = -1;
            for (int i = 0; i < this.columns.Count; i++)
            {
                TreeListColumn column = this.columns[i];
                if (column.Visible && (best < 0 || column.VisibleIndex < this.columns[best].VisibleIndex))
                {
                    best = i;
                }
            }
            return best < 0 ? 0 : best;
        }
    }

    /// <summary>The selected nodes of a TreeList.</summary>
    public class TreeListMultiSelection : ReadOnlyCollection<TreeListNode>
    {
        internal TreeListMultiSelection(IList<TreeListNode> nodes)
            : base(nodes)
        {
        }
    }

    /// <summary>What a TreeList shows.</summary>
    public class TreeListOptionsView
    {
        private readonly TreeList owner;
        private bool showButtons = true;
        private bool showRoot = true;
        private bool showHorzLines = true;
        private bool showVertLines = true;

        internal TreeListOptionsView(TreeList owner)
        {
            this.owner = owner;
            this.ShowColumns = true;
            this.ShowIndicator = true;
        }

        /// <summary>Whether the expand buttons show.</summary>
        public bool ShowButtons
        {
            get { return this.showButtons; }
            set { this.showButtons = value; this.owner.ShowPlusMinus = value; }
        }

        /// <summary>Whether the lines to the root nodes show.</summary>
        public bool ShowRoot
        {
            get { return this.showRoot; }
            set { this.showRoot = value; this.owner.ShowRootLines = value; }
        }

        public bool ShowHorzLines
        {
            get { return this.showHorzLines; }
            set { this.showHorzLines = value; this.ApplyLines(); }
        }

        public bool ShowVertLines
        {
            get { return this.showVertLines; }
            set { this.showVertLines = value; this.ApplyLines(); }
        }

        /// <summary>Whether the column headers show; the tree view has none.</summary>
        public bool ShowColumns { get; set; }

        /// <summary>Whether the row indicator shows; the tree view has none.</summary>
        public bool ShowIndicator { get; set; }

        private void ApplyLines()
        {
            this.owner.ShowLines = this.showHorzLines || this.showVertLines;
        }
    }

    /// <summary>How a TreeList selects.</summary>
    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }

        public bool MultiSelect { get; set; }

        public bool UseIndicatorForSelection { get; set; }
    }

    /// <summary>What the user may do in a TreeList.</summary>
    public class TreeListOptionsBehavior
    {
        private readonly TreeList owner;

        internal TreeListOptionsBehavior(TreeList owner)
        {
            this.owner = owner;
            this.ResizeNodes = true;
        }

        /// <summary>Whether node texts may be edited.</summary>
        public bool Editable
        {
            get { return this.owner.LabelEdit; }
            set { this.owner.LabelEdit = value; }
        }

        public bool ResizeNodes { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node of a TreeList: one value per column.</summary>
    public class TreeListNode : TreeNode
    {
        private readonly TreeList owner;
        private readonly object[] values;

        internal TreeListNode(TreeList owner, int id, object[] values)
        {
            this.owner = owner;
            this.Id = id;
            this.values = values;
        }

        public int Id { get; private set; }

        /// <summary>The text of this node's value in the column named <paramref name="fieldName"/>.</summary>
        public string GetDisplayText(string fieldName)
        {
            return this.GetDisplayText(this.owner.ColumnIndexOf(fieldName));
        }

        internal string GetDisplayText(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= this.values.Length || this.values[columnIndex] == null)
            {
                return string.Empty;
            }
            return Convert.ToString(this.values[columnIndex]);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>A column of a TreeList: FieldName names the node values it shows.</summary>
    public class TreeListColumn : ColumnHeader
    {
        public TreeListColumn()
        {
            this.Visible = true;
        }

        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string FieldName { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }
    }

    /// <summary>The columns of a TreeList.</summary>
    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                this.Add(column);
            }
        }
    }
}
