/*
 * Dialog in which the user ticks shop categories in a two-level tree and hands the ticked set,
 * with the bound item rows, to the presenter for preview or save. The presenter drives it through
 * the interface members: rows are bound first, then the tree is built with an added 未分类 root at
 * the end, and rows' edited values are later rewritten or blanked. tvMain_AfterCheck keeps parent
 * and child ticks in step and mirrors them into _shopSortList, which the preview and save handlers
 * pass on.
 */
using System;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IView;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 商品批量修改--淘宝类目
    /// </summary>
    internal partial class ShopCategoryTaobaoView : DevExpress.XtraEditors.XtraForm, IShopSortTaobaoView, IViewBase
    {

        /// <summary>
        /// Ticked categories, kept in step by tvMain_AfterCheck and handed to the presenter as this
        /// same instance, not a copy; while 未分类 is ticked it holds one blank Sys_shopSort instead
        /// of real categories.
        /// </summary>
        IList<Sys_shopSort> _shopSortList = new List<Sys_shopSort>();
        public ShopCategoryTaobaoView()
        {
            InitializeComponent();
        }

        #region IShopSortTaobaoView 成员

        public IShopSortTaobaoPresenter ShopSortTaobaoPresenter
        {
            get;
            set;
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> items, int shopId)
        {
            // Rows are bound only for a non-empty list and a non-zero shop id; otherwise the grid
            // keeps what it had.
            if (items != null && items.Count > 0 && shopId != 0)
            {
                // Binding a different list first makes the next assignment a change, so the grid
                // rebinds even when items is the list already bound.
                dgvItems.DataSource = new List<BatchItemViewEntity>();
                dgvItems.DataSource = items;
                // These columns are generated from the entity's properties and found by name, so
                // the entity must keep those property names or the lookup yields null.
                this.dgvItems.Columns["EditState"].Visible = false;
                this.dgvItems.Columns["ItemId"].Visible = false;
                this.dgvItems.Columns["ShopId"].Visible = false;

            }
        }

        public void LoadShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            this.tvMain.Nodes.Clear();
            this.tvMain.CheckBoxes = true;

            // The 未分类 entry (Id -1, Parentid 0) is appended to the caller's own list; being last,
            // it becomes the last root node, which tvMain_AfterCheck relies on to find it.
            Sys_shopSort sysShopSort = new Sys_shopSort();
            sysShopSort.Id = -1;
            sysShopSort.Parentid = 0;
            sysShopSort.Sortname = "未分类";
            sysShopSort.Isupload = 1;
            sysShopSort.Isdelete = 0;
            sysShopSortList.Add(sysShopSort);

            AddTreeViewNodes(sysShopSortList);
        }

        /// <summary>
        /// Entries with Parentid 0 become roots in list order, and each root gets the entries whose
        /// Parentid equals its Id, so entries whose parent is not a root are not shown. Each node's
        /// Tag holds its Sys_shopSort, which the check handler reads.
        /// </summary>
        private void AddTreeViewNodes(IList<Sys_shopSort> sysShopSortList)
        {
            IList<Sys_shopSort> parentList = new List<Sys_shopSort>();
            IList<Sys_shopSort> childList = new List<Sys_shopSort>();
            foreach (Sys_shopSort item in sysShopSortList)
            {
                if (item.Parentid == 0)
                {
                    parentList.Add(item);
                }
                else
                {
                    childList.Add(item);
                }
            }

            foreach (Sys_shopSort parent in parentList)
            {
                TreeNode nodeMain = new TreeNode();
                nodeMain.Tag = parent;
                nodeMain.Text = parent.Sortname;
                nodeMain.ImageIndex = 1;
                foreach (var child in childList)
                {
                    if (child.Parentid == parent.Id)
                    {
                        TreeNode nodeChild = new TreeNode(child.Sortname);
                        nodeChild.Tag = child;
                        nodeMain.Nodes.Add(nodeChild);
                        this.tvMain.CheckBoxes = true;
                    }
                }
                this.tvMain.Nodes.Add(nodeMain);//加入到树控件中去
                this.tvMain.ExpandAll();
            }
        }

        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (items != null && items.Count > 0)
            {
                IList<BatchItemViewEntity> entityList = dgvItems.DataSource as IList<BatchItemViewEntity>;

                if (entityList == null) { return; }
                //更新编辑后字段值
                for (int i = 0; i < items.Count; i++)
                {
                    for (int j = 0; j < entityList.Count; j++)
                    {
                        // Every bound row with the same ItemId takes the incoming EditedValue;
                        // rows with no match keep theirs.
                        if (items[i].ItemId == entityList[j].ItemId)
                        {
                            entityList[j].EditedValue = items[i].EditedValue;

                        }
                    }
                }
                this.dgvItems.Refresh();
            }
        }

        public void ShowChangeResult(string errorInfo)
        {
            this.lblError.Text = errorInfo;
        }

        public DialogResult BesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public void ResetChange()
        {
            this.lblError.Text = string.Empty;
            IList<BatchItemViewEntity> entityList = new List<BatchItemViewEntity>();
            entityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            // Nothing is reset, the tree included, unless the grid is bound to a
            // List<BatchItemViewEntity>.
            if (entityList != null)
            {
                foreach (BatchItemViewEntity item in entityList)
                {
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.None;
                }
                this.dgvItems.Refresh();
                // Only child nodes are unchecked here; each uncheck raises tvMain_AfterCheck,
                // which drops it from _shopSortList and unchecks its root once no sibling stays
                // checked. Childless roots, 未分类 among them, keep their state.
                foreach (TreeNode MainNode in tvMain.Nodes)
                {
                    foreach (TreeNode Node in MainNode.Nodes)
                    {
                        Node.Checked = false;
                    }
                }
                tvMain.Refresh();
            }
        }




        public void CloseView()
        {
            this.Close();
        }
        #endregion

        #region UI事件

        private void btnPreview_Click(object sender, EventArgs e)
        {
            ShopSortTaobaoViewEntity viewEntity = new ShopSortTaobaoViewEntity();
            viewEntity.SysShopSortList = _shopSortList;
            // The grid source is passed only if it is a List<BatchItemViewEntity>; any other type
            // gives null.
            viewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            ShopSortTaobaoPresenter.OnPreviewChange(viewEntity);

        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            ShopSortTaobaoPresenter.OnResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

            ShopSortTaobaoViewEntity viewEntity = new ShopSortTaobaoViewEntity();
            viewEntity.SysShopSortList = _shopSortList;
            viewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;

            ShopSortTaobaoPresenter.OnSaveChange(viewEntity);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ShopSortTaobaoPresenter.OnCloseView();
        }
        #endregion
        /// <summary>
        /// 树控件是否有选中节点
        /// </summary>
        private bool check = false;

      
        /// <summary>
        /// Programmatic Checked changes below raise AfterCheck again synchronously, so one click
        /// runs this handler several times, nested inside itself.
        /// </summary>
        private void tvMain_AfterCheck(object sender, TreeViewEventArgs e)
        {
            int nodelength = this.tvMain.Nodes.Count;
            // setchild sets check to true, so when setparent then changes the parent and
            // AfterCheck runs nested for it, that call skips setchild; otherwise ticking one child
            // would push the parent's tick down to all its siblings.
            if (!check)//下级节点选中状态为上级节点选中状态
            {
                setchild(e.Node);
            }
            setparent(e.Node);//设置上级节点的选中状态
            check = false;
            if (e.Node.Checked)
            {
                TreeNode nodenoclassified = this.tvMain.Nodes[nodelength - 1];
                //未分类选中时，去除已经选中的
                if (e.Node.Index == nodelength - 1)
                {
                    TreeNode nodeChildren = null;
                    for (int i = 0; i < nodelength - 1; i++)
                    {
                        nodeChildren = this.tvMain.Nodes[i];
                        ExitCheck(nodeChildren);
                    }
                }
                //已经选中的取消未分类的选择
                else
                {
                    if (nodenoclassified.Checked)
                    {
                        // The nested uncheck of 未分类 clears _shopSortList, dropping its blank
                        // entry, before this node is added below.
                        nodenoclassified.Checked = false;
                    }
                }     
                if ((e.Node.Tag as Sys_shopSort).Parentid != 0)
                {
                    // Removing before adding keeps one copy of the category and moves it to the
                    // end.
                    if (this._shopSortList.Contains(e.Node.Tag as Sys_shopSort))
                    {
                        this._shopSortList.Remove(e.Node.Tag as Sys_shopSort);
                    }
                    this._shopSortList.Add(e.Node.Tag as Sys_shopSort);
                }
                else
                {
                    if ((e.Node.Tag as Sys_shopSort).Id == -1)
                    {
                        this._shopSortList.Clear();
                        this._shopSortList.Add(new Sys_shopSort());
                    }
                    else
                    {
                        if (e.Node.Nodes.Count == 0)
                        {
                            this._shopSortList.Add(e.Node.Tag as Sys_shopSort);
                        }
                        else
                        {
                            // setchild has already ticked these children and their nested calls
                            // added them, so remove-then-add leaves a single copy of each.
                            foreach (TreeNode node in e.Node.Nodes)
                            {
                                if (node.Checked)
                                {
                                    if (this._shopSortList.Contains(node.Tag as Sys_shopSort))
                                    {
                                        this._shopSortList.Remove(node.Tag as Sys_shopSort);
                                    }
                                    this._shopSortList.Add(node.Tag as Sys_shopSort);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // "Uncategorised" is held as a single blank entry, so unchecking it empties the list.
                if ((e.Node.Tag as Sys_shopSort).Id == -1)
                {
                    this._shopSortList.Clear();
                }
                // The unchecked node's entry is removed once for each root currently unchecked;
                // List.Remove takes out one occurrence per call and ignores absent items.
                foreach (TreeNode node in this.tvMain.Nodes)
                {
                    if(!node.Checked)
                    {
                        this._shopSortList.Remove(e.Node.Tag as Sys_shopSort);
                    }
                }
            }
        }

        /// <summary>
        /// 选中节点后去除其它节点的选中
        /// </summary>
        /// <param name="node"></param>
        private void ExitCheck(TreeNode node)
        {
            // A root with children has only its children cleared; its own tick follows through
            // setparent once the last child is unchecked.
            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection nodes = null;
                nodes = node.Nodes;
                foreach (TreeNode nodeChildren in nodes)
                {
                    if (nodeChildren.Checked)
                    {
                        nodeChildren.Checked = false;
                    }
                }
            }
            else { if (node.Checked)node.Checked = false; }
        }


        /// <summary>
        /// 设置所选节点的子节点为相同的选中状态
        /// </summary>
        /// <param name="node">所选节点</param>
        private void setchild(TreeNode node)
        {
            // Copies the state one level down only; each child's change raises its own nested
            // AfterCheck.
            foreach (TreeNode cn in node.Nodes)
            {
                cn.Checked = node.Checked;
            }
            check = true;//有选中节点
        }


        /// <summary>
        /// 设置所选节点的上级节点的选中状态
        /// </summary>
        /// <param name="node">所选节点</param>
        private void setparent(TreeNode node)
        {
            // The parent ends up checked when any child is checked and unchecked when none is;
            // roots are left alone.
            if (node.Parent != null)
            {
                foreach (TreeNode cn in node.Parent.Nodes)
                {
                    if (cn.Checked)
                    {
                        node.Parent.Checked = true;
                        return;
                    }
                }
                node.Parent.Checked = node.Checked;
            }
        }
    }
}
