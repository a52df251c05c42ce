/*
 * Modal picker that shows Paipai provinces with their cities as a two-level tree and reports the
 * chosen pair to IAddressPaipaiPresenter. InitView builds the tree and then opens the dialog. OK,
 * Enter, or a double-click on a leaf turns the selection into a province and a city and hands both
 * to the presenter, and closing also goes through the presenter. AddressPaipaiPresenter must be
 * set before the user can act.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 拍拍：选择所在地（省、市）
    /// </summary>
    internal class Address_AddressTreePaipaiView : XtraForm, IAddress_AddressTreePaipaiView
    {
        private System.ComponentModel.IContainer components = null;
        private TreeView tvAddress;
        private SimpleButton btnOK;
        private SimpleButton btnClose;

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
            this.tvAddress = new System.Windows.Forms.TreeView();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tvAddress
            // 
            this.tvAddress.HideSelection = false;
            this.tvAddress.Location = new System.Drawing.Point(12, 12);
            this.tvAddress.Name = "tvAddress";
            this.tvAddress.Size = new System.Drawing.Size(260, 320);
            this.tvAddress.TabIndex = 0;
            this.tvAddress.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvAddress_NodeMouseDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 342);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(197, 342);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Address_AddressTreePaipaiView
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(284, 375);
            this.Controls.Add(this.tvAddress);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Address_AddressTreePaipaiView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择所在地";
            this.ResumeLayout(false);
        }

        public Address_AddressTreePaipaiView()
        {
            InitializeComponent();
        }

        public IAddressPaipaiPresenter AddressPaipaiPresenter { get; set; }

        /// <summary>
        /// 省为第一级节点，市挂在其省下（市的Parentid为省的Id），然后显示窗口
        /// </summary>
        public void InitView(IList<Sys_sysAddress> parentlist, IList<Sys_sysAddress> childlist)
        {
            this.tvAddress.Nodes.Clear();
            // Maps each province Id to its node so a city finds its parent in one lookup; a
            // repeated Id overwrites the entry, so cities attach to the last province with that
            // Id.
            Dictionary<int, TreeNode> parentNodes = new Dictionary<int, TreeNode>();
            if (parentlist != null)
            {
                foreach (Sys_sysAddress parent in parentlist)
                {
                    TreeNode node = new TreeNode(parent.Address);
                    node.Tag = parent;
                    this.tvAddress.Nodes.Add(node);
                    parentNodes[parent.Id] = node;
                }
            }
            if (childlist != null)
            {
                foreach (Sys_sysAddress child in childlist)
                {
                    TreeNode parentNode;
                    // A city whose Parentid matches no province is left out; for example, Parentid
                    // 9 with only provinces 1 and 2 adds no node.
                    if (parentNodes.TryGetValue(child.Parentid, out parentNode))
                    {
                        TreeNode node = new TreeNode(child.Address);
                        node.Tag = child;
                        parentNode.Nodes.Add(node);
                    }
                }
            }
            this.Icon = ToolServer.ToolBoxIcon;
            // Shown only after the tree is complete; the call blocks until the dialog closes.
            this.ShowDialog();
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// 选中市：省为其上级；选中没有下级的省：省、市都为该省
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            TreeNode node = this.tvAddress.SelectedNode;
            if (node == null)
            {
                XtraMessageBox.Show("请选择所在地");
                return;
            }
            Sys_sysAddress city = node.Tag as Sys_sysAddress;
            // For a city node under province P, province is P's Tag and city the node's own Tag;
            // for a top-level node without children both refer to the same entry.
            Sys_sysAddress province = node.Parent == null ? city : node.Parent.Tag as Sys_sysAddress;
            // A province that has cities cannot be chosen itself; the user must pick one of its
            // cities.
            if (node.Parent == null && node.Nodes.Count > 0)
            {
                XtraMessageBox.Show("请选择城市");
                return;
            }
            this.AddressPaipaiPresenter.OnBtnOKClickForAddressTreeView(province, city);
        }

        private void tvAddress_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only leaf nodes act; double-clicking a province with cities is left to the tree's
            // own expand and collapse.
            if (e.Node != null && e.Node.Nodes.Count == 0)
            {
                this.tvAddress.SelectedNode = e.Node;
                btnOK_Click(sender, e);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The button carries DialogResult.Cancel, so the modal dialog closes after this
            // returns.
            this.AddressPaipaiPresenter.OnBtnCloseClickForAddressTreeView();
        }
    }
}
