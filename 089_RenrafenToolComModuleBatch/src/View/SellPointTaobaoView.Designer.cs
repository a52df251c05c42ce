using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.View;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Batch.View
{
    internal class SellPointTaobaoView : XtraForm, ISellPointTaobaoView, IViewBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemSellPoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageEdit = new DevExpress.XtraTab.XtraTabPage();
            this.lblSuffix = new DevExpress.XtraEditors.LabelControl();
            this.lblPrefix = new DevExpress.XtraEditors.LabelControl();
            this.rdoAdd = new System.Windows.Forms.RadioButton();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.rdoReplaceAll = new System.Windows.Forms.RadioButton();
            this.lblFind = new DevExpress.XtraEditors.LabelControl();
            this.lblReplace = new DevExpress.XtraEditors.LabelControl();
            this.txtFind = new DevExpress.XtraEditors.TextEdit();
            this.txtReplace = new DevExpress.XtraEditors.TextEdit();
            this.txtReplaceAll = new DevExpress.XtraEditors.TextEdit();
            this.txtSuffix = new DevExpress.XtraEditors.TextEdit();
            this.txtPrefix = new DevExpress.XtraEditors.TextEdit();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 1;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 0;
            this.btnPreview.Text = "预览";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblGridInfo
            // 
            this.lblGridInfo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblGridInfo.Appearance.Options.UseForeColor = true;
            this.lblGridInfo.Location = new System.Drawing.Point(15, 151);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new DataGridViewColumn[] { this.itemName, this.itemSellPoint, this.currentValue, this.editedValue, this.itemId });
            this.dgvItems.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(3, 16);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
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
            // itemSellPoint
            // 
            this.itemSellPoint.DataPropertyName = "itemSellPoint";
            this.itemSellPoint.HeaderText = "商品卖点";
            this.itemSellPoint.Name = "itemSellPoint";
            this.itemSellPoint.ReadOnly = true;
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
            this.tabEdit.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tabPageEdit });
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
            this.tabPageEdit.Text = "卖点";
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
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(4, 199);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 8;
            // 
            // SellPointTaobaoView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 492);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SellPointTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品卖点";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.PanelControl palBatchEdit;
        private System.Windows.Forms.DataGridView dgvItems;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        private DevExpress.XtraTab.XtraTabControl tabEdit;
        private DevExpress.XtraTab.XtraTabPage tabPageEdit;
        private DevExpress.XtraEditors.LabelControl lblSuffix;
        private DevExpress.XtraEditors.LabelControl lblPrefix;
        private System.Windows.Forms.RadioButton rdoAdd;
        private System.Windows.Forms.RadioButton rdoFindAndReplace;
        private System.Windows.Forms.RadioButton rdoReplaceAll;
        private DevExpress.XtraEditors.LabelControl lblFind;
        private DevExpress.XtraEditors.LabelControl lblReplace;
        private DevExpress.XtraEditors.TextEdit txtFind;
        private DevExpress.XtraEditors.TextEdit txtReplace;
        private DevExpress.XtraEditors.TextEdit txtReplaceAll;
        private DevExpress.XtraEditors.TextEdit txtSuffix;
        private DevExpress.XtraEditors.TextEdit txtPrefix;
        private DevExpress.XtraEditors.LabelControl lblError;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemSellPoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;

        /// <summary> 
        /// 视图的Presenter模块。
        /// </summary>
        public ISellPointTaobaoPresenter SellPointTaobaoPresenter{ get; set; }

        /// <summary> 
        /// 视图的构造函数。
        /// </summary>
        public SellPointTaobaoView()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 以模态对话框方式显示窗口。
        /// </summary>
        public void ShowView()
        {
            this.ShowDialog();
        }

        #region IView 成员
        /// <summary> 
        /// 窗口初始化。
        /// </summary>
        public void IntialView(IList<BatchSellPointViewEntity> itemViews)
        {
            if (itemViews == null)
            {
                return;
            }
            Icon = ToolServer.ToolBoxIcon;
            lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品";
            UpdateView(itemViews);
        }

        /// <summary> 
        /// 重置界面显示内容。
        /// </summary>
        public void ResetChange()
        {
            IList<BatchSellPointViewEntity> itemViews = dgvItems.DataSource as List<BatchSellPointViewEntity>;
            foreach (BatchSellPointViewEntity itemView in itemViews)
            {
                itemView.EditedValue = string.Empty;
                itemView.EditState = EditStateEnum.None;
            }
            UpdateView(itemViews);
            txtPrefix.Text = string.Empty;
            txtSuffix.Text = string.Empty;
            txtFind.Text = string.Empty;
            txtReplace.Text = string.Empty;
            txtReplaceAll.Text = string.Empty;
        }

        /// <summary> 
        /// 更新界面显示。
        /// </summary>
        public void UpdateView(IList<BatchSellPointViewEntity> items)
        {
            if (items == null)
            {
                return;
            }
            dgvItems.DataSource = new List<BatchSellPointViewEntity>();
            dgvItems.DataSource = items;
            foreach (DataGridViewRow row in dgvItems.Rows)
            {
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
                    default:
                        break;
                }
            }
            dgvItems.Columns["EditState"].Visible = false;
            dgvItems.Columns["itemId"].Visible = false;
            dgvItems.Columns["ShopId"].Visible = false;
        }

        /// <summary> 
        /// 批量修改类型变化时更新控件可用性。
        /// </summary>
        public void ChangeControlsEnabled(SellPointTaoboViewEntiy.ChangeTypeEnum changeType)
        {
            switch (changeType)
            {
                case SellPointTaoboViewEntiy.ChangeTypeEnum.None:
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
                case SellPointTaoboViewEntiy.ChangeTypeEnum.Add:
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
                case SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace:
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
                case SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll:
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
            }
        }

        /// <summary> 
        /// 显示修改结果信息。
        /// </summary>
        public void ShowChangeResult(string errorInfo)
        {
            lblError.Text = errorInfo;
        }

        /// <summary> 
        /// 询问用户是否进行某项操作。
        /// </summary>
        public bool AskUser(string message)
        {
            return XtraMessageBox.Show(message, "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK;
        }

        /// <summary> 
        /// 关闭窗口。
        /// </summary>
        public void CloseView()
        {
            this.Close();
        }
        #endregion

        #region 事件
        /// <summary> 
        /// 点击增加选项时通知Presenter切换修改类型。
        /// </summary>
        private void rdoAdd_Click(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.Add);
        }

        /// <summary> 
        /// 点击查找并替换选项时通知Presenter切换修改类型。
        /// </summary>
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace);
        }

        /// <summary> 
        /// 点击全部更换为选项时通知Presenter切换修改类型。
        /// </summary>
        private void rdoReplaceAll_Click(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll);
        }

        /// <summary> 
        /// 点击预览按钮。
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            SellPointTaoboViewEntiy viewEntity = new SellPointTaoboViewEntiy();
            if (rdoAdd.Checked)
            {
                viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.Add;
                viewEntity.Prefix = txtPrefix.Text.Trim();
                viewEntity.Suffix = txtSuffix.Text.Trim();
            }
            if (rdoFindAndReplace.Checked)
            {
                viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace;
                viewEntity.FindText = txtFind.Text.Trim();
                viewEntity.ReplaceText = txtReplace.Text.Trim();
            }
            if (rdoReplaceAll.Checked)
            {
                viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll;
                viewEntity.NewItemSellPoint = txtReplaceAll.Text.Trim();
            }
            viewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchSellPointViewEntity>;
            SellPointTaobaoPresenter.OnPreviewChange(viewEntity);
        }

        /// <summary> 
        /// 点击重来按钮。
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            ResetChange();
        }

        /// <summary> 
        /// 点击保存按钮。
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult dr = XtraMessageBox.Show("您确定要批量修改商品卖点吗？", "批量修改提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr.Equals(DialogResult.OK))
            {
                SellPointTaoboViewEntiy viewEntity = new SellPointTaoboViewEntiy();
                if (rdoAdd.Checked)
                {
                    viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.Add;
                    viewEntity.Prefix = txtPrefix.Text.Trim();
                    viewEntity.Suffix = txtSuffix.Text.Trim();
                }
                if (rdoFindAndReplace.Checked)
                {
                    viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace;
                    viewEntity.FindText = txtFind.Text.Trim();
                    viewEntity.ReplaceText = txtReplace.Text.Trim();
                }
                if (rdoReplaceAll.Checked)
                {
                    viewEntity.ChangeType = SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll;
                    viewEntity.NewItemSellPoint = txtReplaceAll.Text.Trim();
                }
                viewEntity.SourceViewEntityList = dgvItems.DataSource as List<BatchSellPointViewEntity>;
                SellPointTaobaoPresenter.OnSaveChange(viewEntity);
            }
        }

        /// <summary> 
        /// 点击取消按钮。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary> 
        /// 增加选项状态改变时通知Presenter切换修改类型。
        /// </summary>
        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.Add);
        }

        /// <summary> 
        /// 查找并替换选项状态改变时通知Presenter切换修改类型。
        /// </summary>
        private void rdoFindAndReplace_CheckedChanged(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.FindAndReplace);
        }

        /// <summary> 
        /// 全部更换为选项状态改变时通知Presenter切换修改类型。
        /// </summary>
        private void rdoReplaceAll_CheckedChanged(object sender, EventArgs e)
        {
            SellPointTaobaoPresenter.OnChangeEditType(SellPointTaoboViewEntiy.ChangeTypeEnum.ReplaceAll);
        }
        #endregion
    }
}
