/*
 * A modal DevExpress dialog for changing the custom shop category of a batch of items; a presenter
 * does the work and calls back into it. IntialView binds the items to the grid. LoadShopSort
 * builds a two-level checkbox tree of categories, with an extra "未分类" root (Id -1) added last.
 * Checking tree nodes builds _shopSortList, and the check flag links tvMain_AfterCheck with
 * setchild. Preview and Save send that list and the bound items to the presenter, which answers
 * through UpdateView, ShowChangeResult, ResetChange and CloseView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal class ShopCategoryPaipaiView : XtraForm, IShopSortPaipaiView, IViewBase
    {
        private IContainer components;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private SimpleButton btnReSet;
        private LabelControl lblGridInfo;
        public SimpleButton btnPreview;
        private PanelControl palBatchEdit;
        private DataGridView dgvItems;
        private LabelControl lblNumsMessage;
        private XtraTabControl tabEdit;
        private XtraTabPage tabPageEdit;
        private LabelControl lblError;
        private TreeView tvMain;
        private DataGridViewTextBoxColumn itemName;
        private DataGridViewTextBoxColumn currentValue;
        private DataGridViewTextBoxColumn editedValue;
        /// <summary>
        /// Set by setchild and cleared at the end of tvMain_AfterCheck; while true, a nested
        /// AfterCheck skips setchild, so a parent flipped by setparent does not push its state back
        /// down onto the siblings.
        /// </summary>
        private bool check;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShopCategoryPaipaiView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 视图的逻辑处理
        /// </summary>
        public IShopSortPaipaiPresenter ShopSortPaipaiPresenter { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new SimpleButton();
            this.btnSave = new SimpleButton();
            this.btnReSet = new SimpleButton();
            this.btnPreview = new SimpleButton();
            this.lblGridInfo = new LabelControl();
            this.palBatchEdit = new PanelControl();
            this.dgvItems = new DataGridView();
            this.itemName = new DataGridViewTextBoxColumn();
            this.currentValue = new DataGridViewTextBoxColumn();
            this.editedValue = new DataGridViewTextBoxColumn();
            this.lblNumsMessage = new LabelControl();
            this.tabEdit = new XtraTabControl();
            this.tabPageEdit = new XtraTabPage();
            this.lblError = new LabelControl();
            this.tvMain = new TreeView();
            ((ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((ISupportInitialize)(this.dgvItems)).BeginInit();
            ((ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new Size(75, 23);
            this.btnReSet.TabIndex = 3;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new Point(15, 151);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new DataGridViewColumn[] {
                this.itemName,
                this.currentValue,
                this.editedValue});
            this.dgvItems.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new Size(595, 130);
            this.dgvItems.TabIndex = 0;
            // 
            // itemName
            // 
            this.itemName.DataPropertyName = "itemName";
            this.itemName.HeaderText = "商品名称";
            this.itemName.Name = "itemName";
            this.itemName.ReadOnly = true;
            // 
            // currentValue
            // 
            this.currentValue.DataPropertyName = "currentValue";
            this.currentValue.HeaderText = "当前值";
            this.currentValue.Name = "currentValue";
            this.currentValue.ReadOnly = true;
            // 
            // editedValue
            // 
            this.editedValue.DataPropertyName = "editedValue";
            this.editedValue.HeaderText = "修改后值";
            this.editedValue.Name = "editedValue";
            this.editedValue.ReadOnly = true;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new Point(1, 170);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabEdit.Location = new Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.Size = new Size(605, 247);
            this.tabEdit.TabIndex = 1;
            this.tabEdit.TabPages.AddRange(new XtraTabPage[] {
                this.tabPageEdit});
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Controls.Add(this.tvMain);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new Padding(3);
            this.tabPageEdit.Size = new Size(596, 215);
            this.tabPageEdit.Text = "自定义分类";
            // 
            // lblError
            // 
            this.lblError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblError.Appearance.ForeColor = Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new Point(7, 197);
            this.lblError.Name = "lblError";
            this.lblError.Size = new Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // tvMain
            // 
            this.tvMain.Location = new Point(6, 6);
            this.tvMain.Name = "tvMain";
            this.tvMain.Size = new Size(584, 186);
            this.tvMain.TabIndex = 6;
            this.tvMain.AfterCheck += new TreeViewEventHandler(this.tvMain_AfterCheck);
            // 
            // ShopCategoryPaipaiView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopCategoryPaipaiView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "批量修改商品自定义分类";
            ((ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((ISupportInitialize)(this.dgvItems)).EndInit();
            ((ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, so the caller resumes only after Cancel or
        /// CloseView.
        /// </summary>
        public void ShowView()
        {
            Icon = ToolServer.ToolBoxIcon;
            ShowDialog();
        }

        /// <summary>
        /// 选中的商品集合
        /// </summary>
        /// <param name="items"></param>
        /// <param name="shopId"></param>
        public void IntialView(IList<BatchItemViewEntity> items, int shopId)
        {
            // Null, empty or zero-shop input leaves the grid and its previous binding unchanged.
            if (items == null ||
                items.Count <= 0 ||
                shopId == 0)
            {
                return;
            }

            // Binding a different empty list first makes the grid rebind, even when items is the
            // list already bound.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = items;

            // These columns are generated from the entity's properties by automatic column
            // generation; hiding them leaves only the three designer columns visible.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["ItemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// 拍拍添加店铺自定义分类
        /// </summary>
        /// <param name="sysShopSortList"></param>
        public void LoadShopSort(IList<Sys_shopSort> sysShopSortList)
        {
            tvMain.Nodes.Clear();
            tvMain.CheckBoxes = true;
 
            // Adds to the caller's list. Parentid 0 makes it a root, and since roots keep list
            // order it becomes the last root node, which tvMain_AfterCheck uses as the "未分类" node.
            sysShopSortList.Add(new Sys_shopSort
            {
                Id = -1,//-1代表未分类
                Parentid = 0,
                Sortname = "未分类",
                Isupload = 1,
                Isdelete = 0
            });
            AddTreeViewNodes(sysShopSortList);
        }

        /// <summary>
        /// 加载树节点（拍拍）
        /// </summary>
        /// <param name="sysShopSortList"></param>
        private void AddTreeViewNodes(IList<Sys_shopSort> sysShopSortList)
        {
            // Only two levels are shown: roots have Parentid 0, and a child appears only if its
            // Parentid matches a root's Id. Deeper entries are never added.
            IList<Sys_shopSort> listParentNode = new List<Sys_shopSort>();
            IList<Sys_shopSort> listChildNode = new List<Sys_shopSort>();
            foreach (Sys_shopSort shopSort in sysShopSortList)
            {
                if (shopSort.Parentid == 0)
                {
                    listParentNode.Add(shopSort);
                }
                else
                {
                    listChildNode.Add(shopSort);
                }
            }
            foreach (Sys_shopSort shopSort in listParentNode)
            {
                TreeNode parentNode = new TreeNode();
                parentNode.Tag = shopSort;
                parentNode.Text = shopSort.Sortname;
                parentNode.ImageIndex = 1;
 
                foreach (Sys_shopSort shopSort1 in listChildNode)
                {
                    if (shopSort1.Parentid == shopSort.Id)
                    {
                        TreeNode childNode = new TreeNode(shopSort1.Sortname);
                        childNode.Tag = shopSort1;
                        parentNode.Nodes.Add(childNode);
                        tvMain.CheckBoxes = true;
                    }
                }
 
                tvMain.Nodes.Add(parentNode);
                tvMain.ExpandAll();
            }
        }

        /// <summary>
        /// 预览修改
        /// </summary>
        /// <param name="viewEntityList"></param>
        public void UpdateView(IList<BatchItemViewEntity> viewEntityList)
        {
            // Preview results are matched to bound rows by ItemId, and only EditedValue is copied;
            // rows with no match keep their value.
            if (viewEntityList == null ||
               viewEntityList.Count <= 0)
            {
                return;
            }
            IList<BatchItemViewEntity> shopList = dgvItems.DataSource as IList<BatchItemViewEntity>;
            if (shopList == null)
            {
                return;
            }
            for (int i = 0; i < viewEntityList.Count; i++)
            {
                for (int j = 0; j < shopList.Count; j++)
                {
                    if (viewEntityList[i].ItemId == shopList[j].ItemId)
                    {
                        shopList[j].EditedValue = viewEntityList[i].EditedValue;
                    }
                }
            }
            // The bound list gives no change notifications, so the grid must be redrawn to show
            // the edited values.
            dgvItems.Refresh();
        }

        /// <summary>
        /// 显示批量修改结果
        /// </summary>
        /// <param name="errorInfo"></param>
        public void ShowChangeResult(string errorInfo)
        {
            // Writes to the red label at the bottom of the category tab.
            lblError.Text = errorInfo;
        }

        /// <summary>
        /// 确认框
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public DialogResult BesureMsgBox(string msg)
        {
            return XtraMessageBox.Show(msg, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 重新编辑
        /// </summary>
        public void ResetChange()
        {
            // The cast yields null unless the bound list is a List<BatchItemViewEntity>; in that
            // case only the error label is cleared.
            lblError.Text = string.Empty;
            IList<BatchItemViewEntity> itemList = new List<BatchItemViewEntity>();
            itemList = dgvItems.DataSource as List<BatchItemViewEntity>;
            if (itemList != null)
            {
                foreach (BatchItemViewEntity item in itemList)
                {
                    item.EditedValue = string.Empty;
                    item.EditState = EditStateEnum.None;
                }
                dgvItems.Refresh();

                // Only child nodes are unchecked here. Each uncheck fires AfterCheck, which
                // removes that category and, through setparent, unchecks the parent once no
                // sibling is checked. Roots without children, including "未分类", keep their state.
                foreach (TreeNode node in tvMain.Nodes)
                {
                    foreach (TreeNode cNode in node.Nodes)
                    {
                        cNode.Checked = false;
                    }
                }
                tvMain.Refresh();
            }
        }

        /// <summary>
        /// 关闭视图
        /// </summary>
        public void CloseView()
        {
            Close();
        }

        /// <summary>
        /// 预览结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The selection comes from _shopSortList as kept by AfterCheck, not from reading the
            // tree.
            ShopSortPaipaiViewEntity vieEntity = new ShopSortPaipaiViewEntity();
            vieEntity.SysShopSortList = _shopSortList;
            vieEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            ShopSortPaipaiPresenter.OnPreviewChange(vieEntity);
        }

        /// <summary>
        /// 重来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            ShopSortPaipaiPresenter.OnResetChange();
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var vieEntity = new ShopSortPaipaiViewEntity();
            vieEntity.SysShopSortList = _shopSortList;
            vieEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            ShopSortPaipaiPresenter.OnSaveChange(vieEntity);
        }

        /// <summary>
        /// 关闭窗体=取消批量修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel, so the modal dialog closes after this
            // handler runs as well.
            ShopSortPaipaiPresenter.OnCloseView();
        }

        private void tvMain_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Root count; the last root is the "未分类" node added by LoadShopSort.
            int nodecount = tvMain.Nodes.Count;
            if (!check)
            {
                setchild(e.Node);
            }
            setparent(e.Node);
            check = false;
            if (e.Node.Checked == true)
            {
                TreeNode LastNode = tvMain.Nodes[nodecount - 1];
                // Index is the position within the node's own parent collection. On a match, every
                // other root and its checked children are unchecked through ExitCheck.
                if (e.Node.Index == (nodecount - 1))
                {
                    TreeNode Node = null;
                    for (int i = 0; i < (nodecount - 1); i++)
                    {
                        Node = tvMain.Nodes[i];
                        ExitCheck(Node);
                    }
                }
                //事实上只要被点击了未分类每次只执行一次 
                else if (LastNode.Checked == true)
                {
                    LastNode.Checked = false;
                }
                // A checked child is removed and added again, so it appears once, at the end.
                if ((e.Node.Tag as Sys_shopSort).Parentid != 0)
                {
                    if (_shopSortList.Contains(e.Node.Tag as Sys_shopSort))
                    {
                        _shopSortList.Remove(e.Node.Tag as Sys_shopSort);
                    }
                    _shopSortList.Add(e.Node.Tag as Sys_shopSort);
                }
                else if ((e.Node.Tag as Sys_shopSort).Id == -1)//点击了未分类
                {
                    _shopSortList.Clear();
                    // A blank entry stands for "no category" when sent to the presenter.
                    _shopSortList.Add(new Sys_shopSort());//添加空的
                }
                else
                {  
                    // A root with no children is added without a duplicate check. A root with
                    // children is never added itself; only its checked children are, and setchild
                    // has already checked them, each adding itself through its own AfterCheck.
                    if (e.Node.Nodes.Count == 0)
                    {
                        _shopSortList.Add(e.Node.Tag as Sys_shopSort);
                    }
                    else
                    {
                        foreach (TreeNode item in e.Node.Nodes)
                        {
                            if (item.Checked)
                            {
                                if (_shopSortList.Contains(item.Tag as Sys_shopSort))
                                {
                                    _shopSortList.Remove(item.Tag as Sys_shopSort);
                                }
                                _shopSortList.Add(item.Tag as Sys_shopSort);
                            }
                        }
                    }
                }
            }
            else
            {
                if ((e.Node.Tag as Sys_shopSort).Id == -1)
                {
                    _shopSortList.Clear();
                }
                // Remove drops one occurrence per unchecked root. With three roots, two of them
                // unchecked, it runs twice, and once no occurrence is left it does nothing.
                foreach (TreeNode node in tvMain.Nodes)
                {
                    if (!node.Checked)
                    {
                        _shopSortList.Remove(e.Node.Tag as Sys_shopSort);
                    }
                }
            }
        }

        /// <summary>
        /// 取消节点及其子节点的勾选
        /// </summary>
        /// <param name="node"></param>
        private void ExitCheck(TreeNode node)
        {
            // Unchecking the checked children fires their AfterCheck, which removes them from the
            // list and, through setparent, unchecks this root once none is left.
            if (node.Nodes.Count > 0)
            {
                TreeNodeCollection nodeColl = null;
                nodeColl = node.Nodes;
                foreach (TreeNode node2 in nodeColl)
                {
                    if (node2.Checked == true)
                    {
                        node2.Checked = false;
                    }
                }
            }
            else if (node.Checked == true)
            {
                node.Checked = false;
            }
        }

        /// <summary>
        /// 取消子节点
        /// </summary>
        /// <param name="node"></param>
        private void setchild(TreeNode node)
        {
            // Copies the node's state to its direct children only. Each assignment raises
            // AfterCheck for that child before check is set to true.
            foreach (TreeNode item in node.Nodes)
            {
                item.Checked = node.Checked;
            }
            check = true;
        }

        /// <summary>
        /// 取消父节点
        /// </summary>
        /// <param name="node"></param>
        private void setparent(TreeNode node)
        {
            // The parent ends up checked exactly when at least one of its children, this node
            // included, is checked. Otherwise it takes this node's unchecked state.
            if (node.Parent != null)
            {
                foreach (TreeNode brother in node.Parent.Nodes)
                {
                    if (brother.Checked)
                    {
                        node.Parent.Checked = true;
                        return;
                    }
                }
                node.Parent.Checked = node.Checked;
            }
        }

        /// <summary>
        /// The categories chosen in the tree; tvMain_AfterCheck changes it, and the Preview and
        /// Save handlers send it to the presenter. When "未分类" is selected it holds one blank
        /// Sys_shopSort.
        /// </summary>
        private IList<Sys_shopSort> _shopSortList = new List<Sys_shopSort>();
    }
}
