/*
 * Shows a modal dialog in which the user picks sort ids from a two-level tree of checkboxes and
 * hands the chosen ids back to the caller. InitialAndShowViewUseDialog builds the tree from the
 * supplied sort panels and pre-checks the preset ids. It then shows the form and returns the ids
 * gathered by the OK button, or null when the dialog ends any other way. The refresh button asks
 * the presenter to reload sorts for the stored shop id, and DisplayRefreshedSort rebuilds the tree
 * and re-applies the original preset ids. Id 0 is a special entry kept apart from the other
 * choices, and the _selectChange flag stops check changes made by code from triggering that
 * handling.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.ShopSortSelection;
using DevExpress.XtraEditors;
using Resources2;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Views.SortUseDialog;
using CommonRefreshSortPf = Shopping.ShopSortPanel;
using ToolBoxApi = Renrafen.ToolBox.Tool.ToolServer;

#endregion

namespace SortPicking
{
    internal class SortPickerForm : XtraForm, ISortUseDialogView, IViewBase
    {
        #region [字段]

        /// <summary>
        /// Result of a confirmed OK click: the checked ids, or an empty list when only id 0 was
        /// kept; returned by InitialAndShowViewUseDialog.
        /// </summary>
        private IList<int> _costsortlist;

        /// <summary>
        /// Preset ids passed to InitialAndShowViewUseDialog, kept so DisplayRefreshedSort can
        /// re-check the same ids after the tree is rebuilt.
        /// </summary>
        private IList<int> _nowsortlist;
        /// <summary>
        /// Shop id given by the caller and handed back to the presenter when the refresh button is
        /// clicked.
        /// </summary>
        private int _onlineShopId;

        /// <summary>
        /// True while code changes node check states, so treeView1_AfterCheck returns at once
        /// instead of reacting to those changes.
        /// </summary>
        private bool _selectChange;
        /// <summary>
        /// Must be assigned before the link label or refresh button is clicked, since both handlers
        /// call it directly.
        /// </summary>
        public ISortPickerPresenter Presenter { get; set; }

        private IContainer components;
        private LinkLabel label1;
        private SimpleButton btnOk;
        private SimpleButton simpleButton3;
        private RenrafenStateTreeView treeView1;
        private ImageList imageList1;
        private SimpleButton btnRefreshSort;
        private PanelControl panelControl1;

        #endregion

        #region [构造函数]

        public SortPickerForm()
        {
            _costsortlist = null;
            _nowsortlist = null;
            _onlineShopId = 0;
            _selectChange = false;
            components = null;

            InitializeComponent();
            // InitializeComponent sets the icon from the form's resources; this assignment comes
            // after it and replaces that icon with the toolbox one, so the order matters.
            Icon = ToolBoxApi.ToolBoxIcon;
        }

        #endregion

        #region [操作树]

        //创建数索引 TreeView

        private void BuildTreeView(IList<CommonRefreshSortPf> sortList)
        {
            // The guard is raised before clearing and adding nodes so that no AfterCheck handling
            // runs while the tree is rebuilt.
            _selectChange = true;
            treeView1.Nodes.Clear();
            if (sortList == null || sortList.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < sortList.Count; i++)
            {
                AddTreeNode(sortList[i]);
            }
            treeView1.ExpandAll();
            _selectChange = false;
        }

        /// <summary>
        /// Adds one root node per sort panel, tagged with its selected sort's Id. A panel with sort
        /// items becomes a group whose own checkbox is hidden, and each of its children carries a
        /// checkbox and an item Id. A panel without items becomes a checkable leaf, and a panel
        /// with no selected sort is skipped.
        /// </summary>
        private void AddTreeNode(CommonRefreshSortPf cItem)
        {
            if (cItem == null || cItem.GetSelectedSort() == null)
            {
                return;
            }
            RenrafenStateTreeNode node = new RenrafenStateTreeNode();
            node.Text = cItem.GetSelectedSort().Sortname;
            node.Tag = cItem.GetSelectedSort().Id;
            node.IsContainer = false;
            node.Checked = false;

            if (cItem.GetSortCount() > 0)
            {
                node.CheckboxVisible = false;

                for (int j = 0; j < cItem.GetSortItems().Count; j++)
                {
                    RenrafenStateTreeNode childnode = new RenrafenStateTreeNode();
                    childnode.Text = cItem.GetSortItems()[j].Sortname;
                    childnode.Tag = cItem.GetSortItems()[j].Id;
                    childnode.IsContainer = false;
                    childnode.CheckboxVisible = true;
                    childnode.Checked = false;

                    node.Nodes.Add(childnode);
                }
            }
            else
            {
                node.CheckboxVisible = true;
            }

            treeView1.Nodes.Add(node);
        }

        //全部取消选择
        private void RecursionUncheck(TreeNode node)
        {
            // Clears the checks of the node's direct children only, or the node's own check when
            // it has no children; grandchildren are not visited.
            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection items = null;
                items = node.Nodes;
                foreach (RenrafenStateTreeNode tn in items)
                {
                    if (tn.Checked)
                    {
                        tn.Checked = false;
                    }
                }
            }
            else
            {
                if (((RenrafenStateTreeNode)node).Checked)
                {
                    node.Checked = false;
                }
            }
        }

        //选中指定菜单

        private void CheckSort(IList<int> sortList)
        {
            if (sortList == null || sortList.Count <= 0)
            {
                return;
            }

            // Checks each checkable root or child whose tag id is in sortList and leaves the other
            // nodes unchanged, since BuildTreeView has just created them all unchecked. A
            // checkable root with id 0 is stored in otherNode and unchecked after the loop. For
            // example, sortList {0, 5} with roots tagged 0 and 5 checks only the node tagged 5.
            RenrafenStateTreeNode otherNode = null;
            int sortid = 0;
            foreach (TreeNode item in treeView1.Nodes)
            {
                var node = (RenrafenStateTreeNode)item;
                if (node.CheckboxVisible)
                {
                    sortid = DataConvert.ToInt(node.Tag);
                    if (sortid == 0)
                    {
                        otherNode = node;
                    }
                    if (node.Tag != null && sortList.Contains(sortid))
                    {
                        node.Checked = true;
                        continue;
                    }
                }
                else
                {
                    foreach (TreeNode childitem in node.Nodes)
                    {
                        var childnode = (RenrafenStateTreeNode)childitem;
                        if (childnode.CheckboxVisible)
                        {
                            sortid = DataConvert.ToInt(childnode.Tag);
                            if (sortid == 0)
                            {
                                otherNode = node;
                            }
                            if (childnode.Tag != null && sortList.Contains(sortid))
                            {
                                childnode.Checked = true;
                            }
                        }
                    }
                }
            }
            if (otherNode != null)
            {
                otherNode.Checked = false;
            }
        }

        /// <summary>
        /// Returns the first checkable node whose tag converts to 0, looking at each root and, for
        /// groups, at their children; returns null when there is none. Group roots are never
        /// returned because their checkbox is hidden.
        /// </summary>
        private TreeNode GetSortOtherNode()
        {
            RenrafenStateTreeNode node, childnode;
            foreach (TreeNode item in treeView1.Nodes)
            {
                node = (RenrafenStateTreeNode)item;
                if (node.CheckboxVisible)
                {
                    if (node.Tag != null && DataConvert.ToInt(node.Tag) == 0)
                    {
                        return node;
                    }
                    continue;
                }

                foreach (TreeNode childitem in node.Nodes)
                {
                    childnode = (RenrafenStateTreeNode)childitem;
                    if (childnode.CheckboxVisible)
                    {
                        if (childnode.Tag != null && DataConvert.ToInt(childnode.Tag) == 0)
                        {
                            return childnode;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Default state: every checkable node with id 0 is checked and every other checkable node
        /// is unchecked; group roots are left alone.
        /// </summary>
        private void PresetSortOtherSelect()
        {
            RenrafenStateTreeNode node, childnode;
            foreach (TreeNode item in treeView1.Nodes)
            {
                node = (RenrafenStateTreeNode)item;
                if (node.CheckboxVisible)
                {
                    if (node.Tag != null && DataConvert.ToInt(node.Tag) == 0)
                    {
                        node.Checked = true;
                        continue;
                    }
                    node.Checked = false;
                    continue;
                }

                foreach (TreeNode childitem in node.Nodes)
                {
                    childnode = (RenrafenStateTreeNode)childitem;
                    if (childnode.CheckboxVisible)
                    {
                        if (childnode.Tag != null && DataConvert.ToInt(childnode.Tag) == 0)
                        {
                            childnode.Checked = true;
                            continue;
                        }
                        childnode.Checked = false;
                    }
                }
            }
        }

        #endregion

        #region [用户操作树界面]

        /// <summary>
        /// Applies a preset selection under the _selectChange guard: a null or empty list falls
        /// back to the id-0 default, otherwise the listed ids are checked.
        /// </summary>
        private void SelectDataChange(IList<int> selectitems)
        {
            _selectChange = true;
            if (selectitems == null || selectitems.Count <= 0)
            {
                PresetSortOtherSelect();
            }
                // 要选中指定菜单
            else
            {
                CheckSort(selectitems);
            }
            _selectChange = false;
        }

        #endregion

        #region [button]

        private void label1_LinkClicked(System.Object sender,
                                        System.Windows.Forms.LinkLabelLinkClickedEventArgs e) //新建菜单
        {
            Presenter.OnOpenCannotFindSort();
        }

        private void btnOk_Click(System.Object sender, System.EventArgs e) //确定  
        {
            // Gathers the ids of checked leaf nodes; group roots are never included.
            IList<int> selists = new List<int>();
            CollectCheckedIds(null, ref selists);

            // 若没有选择菜单，给出提示并返回
            if (selists.Count <= 0)
            {
                XtraMessageBox.Show(ResString.G013, ResString.HintDialogCaption, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return;
            }

            // 若选择了“无标识” 并且还选择了其余标识  则去掉“无标识”选择
            if (selists.Contains(0)
                && selists.Count > 1)
            {
                // For example, checked ids {0, 5, 7} become {5, 7} and skip the confirmation
                // below.
                selists.Remove(0);
            }

            // 若选择了“无标识”，给出只保留“无标识”的提示，如果确认则返回，否则继续选择
            if (selists.Contains(0))
            {
                DialogResult result = XtraMessageBox.Show(ResString.G014, ResString.HintDialogCaption,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    return;
                }
                // After confirmation the id-0 choice is returned as an empty list, not as {0}.
                selists = new List<int>();
            }

            _costsortlist = selists;
            // Setting DialogResult on a modal form closes it, which ends ShowDialog inside
            // InitialAndShowViewUseDialog.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Walks the tree depth-first, starting from the roots when node is null. A node with no
        /// children adds its tag id only when it is fully checked. A node with children contributes
        /// only through its descendants, so group roots never add their own id, and ids are
        /// appended in tree order.
        /// </summary>
        public void CollectCheckedIds(RenrafenStateTreeNode node, ref IList<int> sortlist)
        {
            TreeNodeCollection items = null;
            if (node == null)
            {
                items = treeView1.Nodes;
            }
            else
            {
                items = node.Nodes;
                if (items.Count == 0
                    && node.CheckState == CheckState.Checked)
                {
                    sortlist.Add(DataConvert.ToInt(node.Tag));
                    return;
                }
            }

            foreach (RenrafenStateTreeNode childnode in items)
            {
                CollectCheckedIds(childnode, ref sortlist);
            }
        }

        private void simpleButton3_Click(System.Object sender, System.EventArgs e) //关闭
        {
            Close();
        }

        /// <summary>
        /// Keeps id 0 apart from the other choices when the user checks a box; unchecking a box
        /// changes nothing else.
        /// </summary>
        private void treeView1_AfterCheck(System.Object sender, TreeViewEventArgs e)
        {
            if (_selectChange)
            {
                return;
            }

            // Raised here so that the check changes made below do not re-enter this handler.
            _selectChange = true;

            if (e.Node.Checked)
            {
                int ssid = DataConvert.ToInt(e.Node.Tag);
                if (ssid == 0)
                {
                    TreeNode othernode = null;

                    // Loops over every root except the last, clearing the checks of each root or
                    // of its direct children; the last root and its children keep their state.
                    for (int i = 0, len = treeView1.Nodes.Count; i < len - 1; i++)
                    {
                        othernode = treeView1.Nodes[i];
                        RecursionUncheck(othernode);
                    }
                }
                else
                {
                    // Checking any non-zero id clears a checked id-0 node found among the roots or
                    // their children.
                    var othernode = GetSortOtherNode() as RenrafenStateTreeNode;
                    if (othernode != null && othernode.Checked)
                    {
                        othernode.Checked = false;
                    }
                }
            }

            _selectChange = false;
        }

        #endregion

        #region [IViewBaseMethod]
        /// <summary>
        ///     复合实例资源初始化
        /// </summary>
        /// <param name="pssh"></param>
        /// <param name="data"></param>
        /// <param name="presetSelectpIds"></param>
        /// <returns></returns>
        public IList<int> InitialAndShowViewUseDialog(int pssh, IList<CommonRefreshSortPf> data, IList<int> presetSelectpIds)
        {
            // Both fields are stored before the tree is built so that a later refresh can reuse
            // the shop id and the preset ids.
            _nowsortlist = presetSelectpIds;
            _onlineShopId = pssh;
            BuildTreeView(data);
            SelectDataChange(presetSelectpIds);
            ShowDialog();

            // Closing through the close button or the window frame gives null, unlike the empty
            // list that btnOk_Click uses for the id-0 choice.
            if (DialogResult == DialogResult.OK)
            {
                return _costsortlist;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the tree from reloaded data, so checks the user made before refreshing are lost
        /// and only the original preset ids are re-applied.
        /// </summary>
        public void DisplayRefreshedSort(IList<CommonRefreshSortPf> data)
        {
            BuildTreeView(data);
            SelectDataChange(_nowsortlist);
        }
        #endregion

        private void btnRefreshSort_Click(object sender, EventArgs e)
        {
            // Passes the shop id stored by InitialAndShowViewUseDialog.
            Presenter.OnRefreshSort(_onlineShopId);
        }

        #region [Dispose]

        /// <summary>
        /// Disposes the designer container, which owns imageList1, before the base form releases
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region [InitializeComponent]

        /// <summary>
        /// Control names and captions come from StringTable.GetText2 by numeric id. treeView1 draws
        /// its checkboxes with state images from imageList1, loaded from the form resources, using
        /// separate indices for the checked, unchecked and indeterminate states. AfterCheck is
        /// wired here, so the handler is already live when BuildTreeView runs; that is why
        /// rebuilding uses the _selectChange guard.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SortPickerForm));
            label1 = new LinkLabel();
            btnOk = new SimpleButton();
            simpleButton3 = new SimpleButton();
            treeView1 = new RenrafenStateTreeView();
            imageList1 = new ImageList(components);
            btnRefreshSort = new SimpleButton();
            panelControl1 = new PanelControl();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(117, 298);
            label1.Name = StringTable.GetText2(96222);
            label1.Size = new Size(109, 14);
            label1.TabIndex = 1;
            label1.TabStop = true;
            label1.Text = StringTable.GetText2(96240);
            label1.LinkClicked += new LinkLabelLinkClickedEventHandler(label1_LinkClicked);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new Point(257, 293);
            btnOk.Name = StringTable.GetText2(96262);
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = StringTable.GetText2(52724);
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // simpleButton3
            // 
            simpleButton3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            simpleButton3.Location = new Point(338, 293);
            simpleButton3.Name = StringTable.GetText2(52540);
            simpleButton3.Size = new Size(75, 23);
            simpleButton3.TabIndex = 2;
            simpleButton3.Text = StringTable.GetText2(52562);
            simpleButton3.Click += new EventHandler(simpleButton3_Click);
            // 
            // treeView1
            // 
            treeView1.BorderStyle = BorderStyle.None;
            treeView1.CheckBoxes = true;
            treeView1.CheckedImageIndex = 2;
            treeView1.Dock = DockStyle.Fill;
            treeView1.ImageIndex = 0;
            treeView1.ImageList = imageList1;
            treeView1.IndeterminateImageIndex = 3;
            treeView1.Location = new Point(2, 2);
            treeView1.Name = StringTable.GetText2(96276);
            treeView1.SelectedImageIndex = 1;
            treeView1.Size = new Size(405, 271);
            treeView1.StateImageList = imageList1;
            treeView1.TabIndex = 0;
            treeView1.UncheckedImageIndex = 4;
            treeView1.UseCustomImages = true;
            treeView1.AfterCheck += new TreeViewEventHandler(treeView1_AfterCheck);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.GetText2(91392));
            imageList1.TransparentColor = Color.Fuchsia;
            imageList1.Images.SetKeyName(0, "");
            imageList1.Images.SetKeyName(1, "");
            imageList1.Images.SetKeyName(2, "");
            imageList1.Images.SetKeyName(3, "");
            imageList1.Images.SetKeyName(4, "");
            // 
            // btnRefreshSort
            // 
            btnRefreshSort.Location = new Point(10, 293);
            btnRefreshSort.Name = StringTable.GetText2(96302);
            btnRefreshSort.Size = new Size(101, 23);
            btnRefreshSort.TabIndex = 3;
            btnRefreshSort.Text = StringTable.GetText2(96326);
            btnRefreshSort.Click += new EventHandler(btnRefreshSort_Click);
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(treeView1);
            panelControl1.Location = new Point(7, 8);
            panelControl1.Name = StringTable.GetText2(87360);
            panelControl1.Size = new Size(409, 275);
            panelControl1.TabIndex = 4;
            // 
            // SortPickerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(422, 328);
            Controls.Add(panelControl1);
            Controls.Add(btnRefreshSort);
            Controls.Add(simpleButton3);
            Controls.Add(btnOk);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject(StringTable.GetText2(52846));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetText2(96344);
            StartPosition = FormStartPosition.CenterScreen;
            Text = StringTable.GetText2(96386);
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
