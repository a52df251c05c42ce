/*
 * Shows a modal dialog for batch-renaming a list of items and relays user actions to an
 * INameAlibabaPresenter, which answers by calling back into the view's public methods. The
 * presenter loads items through IntialView and redraws results through UpdateView. The radio
 * buttons report the chosen edit mode, and the presenter then switches the inputs with
 * ChangeControlsEnabled. Preview and Save pack the checked mode, its trimmed text boxes and the
 * grid's bound item list into a NameViewEntity. The grid's DataSource list is the shared state:
 * the presenter receives that same list instance, and ResetChange clears it in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// Acts as the passive side of a view–presenter pair and holds no edit logic.
    /// NameAlibabaPresenter must be assigned before ShowView, because every radio and button
    /// handler calls it directly.
    /// </summary>
    internal class NameAlibabaView : XtraForm, INameAlibabaView, IViewBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lblSuffix;
        private DevExpress.XtraEditors.LabelControl lblPrefix;
        private System.Windows.Forms.RadioButton rdoAdd;
        private System.Windows.Forms.RadioButton rdoFindAndReplace;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.RadioButton rdoReplaceAll;
        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.LabelControl lblReplace;
        private DevExpress.XtraEditors.TextEdit txtFind;
        private DevExpress.XtraEditors.TextEdit txtReplace;
        private DevExpress.XtraEditors.TextEdit txtReplaceAll;
        private DevExpress.XtraEditors.TextEdit txtSuffix;
        private DevExpress.XtraEditors.TextEdit txtPrefix;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        /// <summary>
        /// Bound to a List&lt;BatchItemViewEntity&gt;. ResetChange and BuildNameViewEntity read
        /// that list back by casting DataSource with as, so binding any other type here makes them
        /// see null.
        /// </summary>
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        public DevExpress.XtraEditors.SimpleButton btnPreview;

        public INameAlibabaPresenter NameAlibabaPresenter { get; set; }

        public NameAlibabaView()
        {
            InitializeComponent();
        }

        public void ShowView()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            // Runs modally: the call returns only after CloseView, Cancel or the window's close
            // box ends the dialog.
            this.ShowDialog();
        }

        public void IntialView(IList<BatchItemViewEntity> itemViews)
        {
            // A null list leaves the form untouched, including the count label.
            if (itemViews == null)
            {
                return;
            }
            // For example, 3 items put a count of 3 into the message. The count is set only here
            // and is not refreshed by later UpdateView calls.
            lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品";
            UpdateView(itemViews);
        }

        /// <summary>
        /// Clears every item's edited value and state in the bound list itself, then redraws and
        /// empties all five text boxes. The mode radio buttons keep their selection.
        /// </summary>
        public void ResetChange()
        {
            // Expects a list bound earlier through UpdateView, and changes those same item
            // instances rather than copies.
            IList<BatchItemViewEntity> items = dgvItems.DataSource as List<BatchItemViewEntity>;
            foreach (BatchItemViewEntity item in items)
            {
                item.EditedValue = string.Empty;
                item.EditState = EditStateEnum.None;
            }
            UpdateView(items);
            txtPrefix.Text = string.Empty;
            txtSuffix.Text = string.Empty;
            txtFind.Text = string.Empty;
            txtReplace.Text = string.Empty;
            txtReplaceAll.Text = string.Empty;
        }

        /// <summary>
        /// Rebinds the grid and colours each row by its edit state: None is black, Success is blue
        /// and Fail is red. Any other state keeps the row's current colour.
        /// </summary>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            // Binding an empty list first forces a full refresh. Assigning the same list instance
            // again would not make the grid reload values the presenter changed in place.
            dgvItems.DataSource = new List<BatchItemViewEntity>();
            dgvItems.DataSource = items;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
                // Reads the EditState cell by column name, so the bound entity must produce that
                // column; a missing column throws here.
                switch ((EditStateEnum)row.Cells["EditState"].Value)
                {
                    case EditStateEnum.None:
                        row.DefaultCellStyle.ForeColor = Color.Black;
                        break;
                    case EditStateEnum.Success:
                        row.DefaultCellStyle.ForeColor = Color.Blue;
                        break;
                    case EditStateEnum.Fail:
                        row.DefaultCellStyle.ForeColor = Color.Red;
                        break;
                }
            }
            // Hidden after each bind, so these bookkeeping columns stay out of view whatever
            // columns the binding produced.
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary>
        /// Enables only the inputs for the chosen mode. None disables all of them, FindAndReplace
        /// enables the find/replace pair, and ReplaceAll enables the single new-name box. Add and
        /// any other value fall to the default branch, which enables prefix and suffix. The radio
        /// buttons themselves stay enabled throughout.
        /// </summary>
        public void ChangeControlsEnabled(NameViewEntity.ChangeTypeEnum changeType)
        {
            switch (changeType)
            {
                case NameViewEntity.ChangeTypeEnum.None:
                    lblPrefix.Enabled = false;
                    txtPrefix.Enabled = false;
                    lblSuffix.Enabled = false;
                    txtSuffix.Enabled = false;
                    lblFind.Enabled = false;
                    txtFind.Enabled = false;
                    lblReplace.Enabled = false;
                    txtReplace.Enabled = false;
                    txtReplaceAll.Enabled = false;
                    break;
                case NameViewEntity.ChangeTypeEnum.FindAndReplace:
                    lblPrefix.Enabled = false;
                    txtPrefix.Enabled = false;
                    lblSuffix.Enabled = false;
                    txtSuffix.Enabled = false;
                    lblFind.Enabled = true;
                    txtFind.Enabled = true;
                    lblReplace.Enabled = true;
                    txtReplace.Enabled = true;
                    txtReplaceAll.Enabled = false;
                    break;
                case NameViewEntity.ChangeTypeEnum.ReplaceAll:
                    lblPrefix.Enabled = false;
                    txtPrefix.Enabled = false;
                    lblSuffix.Enabled = false;
                    txtSuffix.Enabled = false;
                    lblFind.Enabled = false;
                    txtFind.Enabled = false;
                    lblReplace.Enabled = false;
                    txtReplace.Enabled = false;
                    txtReplaceAll.Enabled = true;
                    break;
                default:
                    lblPrefix.Enabled = true;
                    txtPrefix.Enabled = true;
                    lblSuffix.Enabled = true;
                    txtSuffix.Enabled = true;
                    lblFind.Enabled = false;
                    txtFind.Enabled = false;
                    lblReplace.Enabled = false;
                    txtReplace.Enabled = false;
                    txtReplaceAll.Enabled = false;
                    break;
            }
        }

        public void ShowChangeResult(string errorInfo)
        {
            // Shown in the red label at the bottom of the edit tab; an empty string clears it.
            lblError.Text = errorInfo;
        }

        /// <summary>
        /// Returns true only for OK. Cancel or closing the box gives false, and OK is the default
        /// button.
        /// </summary>
        public bool AskUser(string message)
        {
            DialogResult result = XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            return result == DialogResult.OK;
        }

        public void CloseView()
        {
            this.Close();
        }

        /// <summary>
        /// Click is raised after the button's checked state has changed. This call therefore
        /// follows the CheckedChanged calls and leaves the clicked mode as the last one reported.
        /// </summary>
        private void rdoAdd_Click(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.Add);
        }

        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.FindAndReplace);
        }

        private void rdoReplaceAll_Click(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.ReplaceAll);
        }

        /// <summary>
        /// Fills only the fields for the checked mode and trims each text, so a prefix of "  New "
        /// becomes "New". The three radio buttons share one container, so at most one branch runs.
        /// With none checked, ChangeType keeps its default.
        /// </summary>
        private NameViewEntity BuildNameViewEntity()
        {
            NameViewEntity entity = new NameViewEntity();
            if (rdoAdd.Checked)
            {
                entity.ChangeType = NameViewEntity.ChangeTypeEnum.Add;
                entity.Prefix = txtPrefix.Text.Trim();
                entity.Suffix = txtSuffix.Text.Trim();
            }
            if (rdoFindAndReplace.Checked)
            {
                entity.ChangeType = NameViewEntity.ChangeTypeEnum.FindAndReplace;
                entity.FindText = txtFind.Text.Trim();
                entity.ReplaceText = txtReplace.Text.Trim();
            }
            if (rdoReplaceAll.Checked)
            {
                entity.ChangeType = NameViewEntity.ChangeTypeEnum.ReplaceAll;
                entity.NewItemName = txtReplaceAll.Text.Trim();
            }
            // Passes the grid's own list instance, not a copy, so changes the presenter makes to
            // those items show up when it calls UpdateView.
            entity.SourceViewEntityList = dgvItems.DataSource as List<BatchItemViewEntity>;
            return entity;
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Preview sends the current settings without confirmation. Saving differs only in
            // asking the user first.
            NameAlibabaPresenter.OnPreviewChange(BuildNameViewEntity());
        }

        private void btnReSet_Click(object sender, EventArgs e)
        {
            ResetChange();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("您确定要批量修改商品名称吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            // Only OK forwards to the presenter; Cancel leaves the grid and the inputs as they
            // are.
            if (result == DialogResult.OK)
            {
                NameAlibabaPresenter.OnSaveChange(BuildNameViewEntity());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel, so the modal dialog would end even
            // without this Close call.
            this.Close();
        }

        /// <summary>
        /// CheckedChanged is also raised when this button loses its check to another one. The
        /// presenter can therefore be told Add while a different mode is being selected, until the
        /// Click handler reports the chosen mode.
        /// </summary>
        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.Add);
        }

        private void rdoFindAndReplace_CheckedChanged(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.FindAndReplace);
        }

        private void rdoReplaceAll_CheckedChanged(object sender, EventArgs e)
        {
            NameAlibabaPresenter.OnChangeEditType(NameViewEntity.ChangeTypeEnum.ReplaceAll);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSuffix = new DevExpress.XtraEditors.LabelControl();
            this.lblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.rdoReplaceAll = new System.Windows.Forms.RadioButton();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.lblReplace = new DevExpress.XtraEditors.LabelControl();
            this.txtFind = new DevExpress.XtraEditors.TextEdit();
            this.txtReplace = new DevExpress.XtraEditors.TextEdit();
            this.txtReplaceAll = new DevExpress.XtraEditors.TextEdit();
            this.txtSuffix = new DevExpress.XtraEditors.TextEdit();
            this.txtPrefix = new DevExpress.XtraEditors.TextEdit();
            this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).BeginInit();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSuffix
            // 
            this.lblSuffix.Location = new System.Drawing.Point(346, 31);
            this.lblSuffix.Name = "lblSuffix";
            this.lblSuffix.Size = new System.Drawing.Size(36, 14);
            this.lblSuffix.TabIndex = 30;
            this.lblSuffix.Text = "后缀：";
            // 
            // lblPrefix
            // 
            this.lblPrefix.Location = new System.Drawing.Point(131, 31);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new System.Drawing.Size(36, 14);
            this.lblPrefix.TabIndex = 29;
            this.lblPrefix.Text = "前缀：";
            // 
            // rdoAdd
            // 
            this.rdoAdd.AutoSize = true;
            this.rdoAdd.Checked = true;
            this.rdoAdd.Location = new System.Drawing.Point(11, 25);
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.Size = new System.Drawing.Size(49, 18);
            this.rdoAdd.TabIndex = 19;
            this.rdoAdd.TabStop = true;
            this.rdoAdd.Text = "增加";
            this.rdoAdd.UseVisualStyleBackColor = true;
            this.rdoAdd.Click += new System.EventHandler(this.rdoAdd_Click);
            this.rdoAdd.CheckedChanged += new System.EventHandler(this.rdoAdd_CheckedChanged);
            // 
            // rdoFindAndReplace
            // 
            this.rdoFindAndReplace.AutoSize = true;
            this.rdoFindAndReplace.Location = new System.Drawing.Point(11, 60);
            this.rdoFindAndReplace.Name = "rdoFindAndReplace";
            this.rdoFindAndReplace.Size = new System.Drawing.Size(85, 18);
            this.rdoFindAndReplace.TabIndex = 21;
            this.rdoFindAndReplace.TabStop = true;
            this.rdoFindAndReplace.Text = "查找并替换";
            this.rdoFindAndReplace.UseVisualStyleBackColor = true;
            this.rdoFindAndReplace.Click += new System.EventHandler(this.rdoFindAndReplace_Click);
            this.rdoFindAndReplace.CheckedChanged += new System.EventHandler(this.rdoFindAndReplace_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(534, 459);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rdoReplaceAll
            // 
            this.rdoReplaceAll.AutoSize = true;
            this.rdoReplaceAll.Location = new System.Drawing.Point(11, 95);
            this.rdoReplaceAll.Name = "rdoReplaceAll";
            this.rdoReplaceAll.Size = new System.Drawing.Size(85, 18);
            this.rdoReplaceAll.TabIndex = 20;
            this.rdoReplaceAll.TabStop = true;
            this.rdoReplaceAll.Text = "全部更换为";
            this.rdoReplaceAll.UseVisualStyleBackColor = true;
            this.rdoReplaceAll.Click += new System.EventHandler(this.rdoReplaceAll_Click);
            this.rdoReplaceAll.CheckedChanged += new System.EventHandler(this.rdoReplaceAll_CheckedChanged);
            // 
            // lblFind
            // 
            this.lblFind.Enabled = false;
            this.lblFind.Location = new System.Drawing.Point(131, 62);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(36, 14);
            this.lblFind.TabIndex = 27;
            this.lblFind.Text = "查找：";
            // 
            // lblReplace
            // 
            this.lblReplace.Enabled = false;
            this.lblReplace.Location = new System.Drawing.Point(334, 63);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(48, 14);
            this.lblReplace.TabIndex = 28;
            this.lblReplace.Text = "替换为：";
            // 
            // txtFind
            // 
            this.txtFind.Enabled = false;
            this.txtFind.Location = new System.Drawing.Point(178, 60);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(127, 21);
            this.txtFind.TabIndex = 22;
            // 
            // txtReplace
            // 
            this.txtReplace.Enabled = false;
            this.txtReplace.Location = new System.Drawing.Point(393, 60);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(127, 21);
            this.txtReplace.TabIndex = 23;
            // 
            // txtReplaceAll
            // 
            this.txtReplaceAll.Enabled = false;
            this.txtReplaceAll.Location = new System.Drawing.Point(106, 94);
            this.txtReplaceAll.Name = "txtReplaceAll";
            this.txtReplaceAll.Size = new System.Drawing.Size(414, 21);
            this.txtReplaceAll.TabIndex = 24;
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(393, 23);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(127, 21);
            this.txtSuffix.TabIndex = 25;
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(178, 23);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(127, 21);
            this.txtPrefix.TabIndex = 26;
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.lblSuffix);
            this.tabPageEdit.Controls.Add(this.lblPrefix);
            this.tabPageEdit.Controls.Add(this.rdoAdd);
            this.tabPageEdit.Controls.Add(this.rdoFindAndReplace);
            this.tabPageEdit.Controls.Add(this.rdoReplaceAll);
            this.tabPageEdit.Controls.Add(this.lblFind);
            this.tabPageEdit.Controls.Add(this.lblReplace);
            this.tabPageEdit.Controls.Add(this.txtFind);
            this.tabPageEdit.Controls.Add(this.txtReplace);
            this.tabPageEdit.Controls.Add(this.txtReplaceAll);
            this.tabPageEdit.Controls.Add(this.txtSuffix);
            this.tabPageEdit.Controls.Add(this.txtPrefix);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(596, 212);
            this.tabPageEdit.Text = "名称";
            // 
            // lblError
            // 
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 199);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 8;
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(8, 10);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 11;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemName,
            this.currentValue,
            this.editedValue,
            this.itemId});
            this.dgvItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(595, 130);
            this.dgvItems.TabIndex = 7;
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
            // itemId
            // 
            this.itemId.DataPropertyName = "itemId";
            this.itemId.HeaderText = "商品编号";
            this.itemId.Name = "itemId";
            this.itemId.ReadOnly = true;
            this.itemId.Visible = false;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(1, 170);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Location = new System.Drawing.Point(1, 196);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedTabPage = this.tabPageEdit;
            this.tabEdit.Size = new System.Drawing.Size(605, 244);
            this.tabEdit.TabIndex = 8;
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageEdit});
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(11, 148);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 10;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(444, 459);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(356, 459);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 8;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(268, 459);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 6;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // NameAlibabaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NameAlibabaView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品名称";
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
