/*
 * Keeps tri-state check marks consistent across the tree. OnBeforeCheck refuses to check a
 * RenrafenStateTreeNode whose check box is hidden. OnAfterCheck pushes the new value down to every
 * descendant, then recomputes the node and each ancestor from its children. The Checked
 * assignments made during that cascade raise AfterCheck again, and the updating flag makes those
 * nested calls only refresh their image. State images change only when UseCustomImages is on, a
 * StateImageList is set, and the chosen index is in range.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 三态勾选树：checking a node checks or unchecks its children, and each parent above it becomes
    /// Checked (all children checked), Unchecked (none) or Indeterminate (some) —
    /// RenrafenStateTreeNode.CheckState. A RenrafenStateTreeNode without a check box cannot be checked.
    /// With UseCustomImages a node shows its state by the image of that index in StateImageList.
    /// </summary>
    public class RenrafenStateTreeView : TreeView
    {
        /// <summary>
        /// True while one cascade runs, so nested AfterCheck events do not start another.
        /// </summary>
        private bool updating;

        public RenrafenStateTreeView()
        {
            // -1 matches no image, so by default ShowStateImage leaves StateImageIndex as it is.
            this.CheckedImageIndex = -1;
            this.UncheckedImageIndex = -1;
            this.IndeterminateImageIndex = -1;
        }

        /// <summary>
        /// 用StateImageList中的图片显示勾选状态
        /// </summary>
        [DefaultValue(false)]
        public bool UseCustomImages
        {
            get;
            set;
        }

        /// <summary>
        /// 勾选状态的图片序号
        /// </summary>
        [DefaultValue(-1)]
        public int CheckedImageIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 未勾选状态的图片序号
        /// </summary>
        [DefaultValue(-1)]
        public int UncheckedImageIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 部分勾选状态的图片序号
        /// </summary>
        [DefaultValue(-1)]
        public int IndeterminateImageIndex
        {
            get;
            set;
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            RenrafenStateTreeNode node = e.Node as RenrafenStateTreeNode;
            // Only the change from unchecked to checked is cancelled. A hidden-box node that is
            // already checked can still be unchecked.
            if (node != null && !node.CheckboxVisible && !node.Checked)
            {
                e.Cancel = true;
                return;
            }
            base.OnBeforeCheck(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            if (!updating)
            {
                updating = true;
                try
                {
                    // Descendants are updated first so that the recomputations after this see
                    // their new values.
                    SetChildrenChecked(e.Node, e.Node.Checked);
                    UpdateFromChildren(e.Node);
                    // Walks up to the root, so every ancestor is recomputed after the child below
                    // it.
                    for (TreeNode parent = e.Node.Parent; parent != null; parent = parent.Parent)
                    {
                        UpdateFromChildren(parent);
                    }
                }
                finally
                {
                    // Reset in finally so an exception does not leave the tree ignoring every
                    // later check.
                    updating = false;
                }
            }
            // Runs for nested events too, so each node touched by the cascade refreshes its own
            // image.
            ShowStateImage(e.Node);
            base.OnAfterCheck(e);
        }

        private void SetChildrenChecked(TreeNode node, bool value)
        {
            foreach (TreeNode child in node.Nodes)
            {
                RenrafenStateTreeNode stateChild = child as RenrafenStateTreeNode;
                // A child with a hidden check box keeps its Checked value, but its own descendants
                // are still set.
                if (stateChild == null || stateChild.CheckboxVisible)
                {
                    child.Checked = value;
                }
                SetChildrenChecked(child, value);
                // The recursion runs before this call, so nodes are recomputed deepest first.
                UpdateFromChildren(child);
            }
        }

        /// <summary>
        /// A node with children takes the state of its children.
        /// </summary>
        private void UpdateFromChildren(TreeNode node)
        {
            RenrafenStateTreeNode stateNode = node as RenrafenStateTreeNode;
            if (stateNode == null || node.Nodes.Count == 0)
            {
                return;
            }
            int count = 0;
            int checkedCount = 0;
            bool indeterminate = false;
            foreach (TreeNode child in node.Nodes)
            {
                RenrafenStateTreeNode stateChild = child as RenrafenStateTreeNode;
                // A hidden-box node that has children is still counted, using the state computed
                // from its children.
                if (stateChild != null && !stateChild.CheckboxVisible && child.Nodes.Count == 0)
                {
                    // a leaf without a check box has no state to count
                    continue;
                }
                count++;
                CheckState state = GetCheckState(child);
                if (state == CheckState.Checked)
                {
                    checkedCount++;
                }
                else if (state == CheckState.Indeterminate)
                {
                    indeterminate = true;
                }
            }
            // Every child was skipped, so the node's state follows its own Checked flag.
            if (count == 0)
            {
                stateNode.CheckState = stateNode.Checked ? CheckState.Checked : CheckState.Unchecked;
            }
            else if (checkedCount == count)
            {
                stateNode.CheckState = CheckState.Checked;
            }
            else if (checkedCount == 0 && !indeterminate)
            {
                stateNode.CheckState = CheckState.Unchecked;
            }
            else
            {
                stateNode.CheckState = CheckState.Indeterminate;
            }
            // Only nodes with a visible box get Checked brought in line with the state. The
            // assignment raises AfterCheck, which under updating only refreshes the image.
            if (stateNode.CheckboxVisible && stateNode.Checked != (stateNode.CheckState == CheckState.Checked))
            {
                stateNode.Checked = stateNode.CheckState == CheckState.Checked;
            }
            ShowStateImage(node);
        }

        private static CheckState GetCheckState(TreeNode node)
        {
            RenrafenStateTreeNode stateNode = node as RenrafenStateTreeNode;
            if (stateNode != null)
            {
                return stateNode.CheckState;
            }
            // A plain TreeNode has only two states.
            return node.Checked ? CheckState.Checked : CheckState.Unchecked;
        }

        private void ShowStateImage(TreeNode node)
        {
            if (!UseCustomImages || this.StateImageList == null)
            {
                return;
            }
            CheckState state = GetCheckState(node);
            int index = state == CheckState.Checked ? CheckedImageIndex
                : state == CheckState.Indeterminate ? IndeterminateImageIndex : UncheckedImageIndex;
            if (index >= 0 && index < this.StateImageList.Images.Count)
            {
                node.StateImageIndex = index;
            }
        }
    }
}
