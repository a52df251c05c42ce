using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带状态的树节点：a TreeNode that knows whether it only groups other nodes (IsContainer) and
    /// whether it offers a check box (CheckboxVisible); a node without a check box cannot be
    /// checked.
    /// </summary>
    public class RenrafenStateTreeNode : TreeNode
    {
        private bool checkboxVisible = true;
        private CheckState childrenCheckState = CheckState.Unchecked;

        /// <summary>
        /// 是否为容器节点
        /// </summary>
        public bool IsContainer
        {
            get;
            set;
        }

        /// <summary>
        /// 是否显示勾选框：false also clears the check.
        /// </summary>
        public bool CheckboxVisible
        {
            get { return checkboxVisible; }
            set
            {
                checkboxVisible = value;
                if (!value)
                {
                    base.Checked = false;
                }
            }
        }

        /// <summary>
        /// Stays false while the node has no check box.
        /// </summary>
        public new bool Checked
        {
            get { return base.Checked; }
            set { base.Checked = value && checkboxVisible; }
        }

        /// <summary>
        /// 勾选状态：a node without children is Checked or Unchecked as its check box; for a node with
        /// children RenrafenStateTreeView keeps the state of its children (all checked, none, or some:
        /// Indeterminate).
        /// </summary>
        public CheckState CheckState
        {
            get
            {
                if (this.Nodes.Count == 0)
                {
                    return base.Checked ? CheckState.Checked : CheckState.Unchecked;
                }
                return childrenCheckState;
            }
            internal set { childrenCheckState = value; }
        }
    }
}
