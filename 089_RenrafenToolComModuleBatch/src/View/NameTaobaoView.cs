/*
 * Shows a modal dialog for batch-editing product names. A grid lists each item's name, current
 * value and edited value, and a tab below offers four edit modes: add a prefix and suffix, find
 * and replace, replace the whole name, or clear characters. Picking a mode reports it to
 * NameTaobaoPresenter, and ChangeControlsEnabled is the view's way to switch the matching inputs
 * on. Preview and Save collect the enabled inputs into a NameTaobaoViewEntity, together with the
 * list bound to the grid, and hand it to the presenter. The presenter answers through UpdateView,
 * ShowChangeResult, AskUser and CloseView. NameTaobaoPresenter has to be set before ShowView is
 * called.
 */
using System ;
using System.Collections.Generic ;
using System.Drawing ;
using System.Windows.Forms ;
using DevExpress.XtraEditors ;
using DevExpress.XtraTab ;
using Renrafen.Tool.ComModule.Batch.IPresenter ;
using Renrafen.Tool.ComModule.Batch.IView ;
using Renrafen.Tool.ComModule.Batch.ViewEntity ;
using Renrafen.ToolBox.Tool ;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 淘宝批量修改界面
    /// </summary>
    internal class NameTaobaoView : DevExpress.XtraEditors.XtraForm ,INameTaobaoView
    {
        #region  Designer

        private System.ComponentModel.IContainer components ;
        private SimpleButton btnCancel ;
        private SimpleButton btnSave ;
        private SimpleButton btnReSet ;
        private LabelControl lblGridInfo ;
        /// <summary>
        /// Public, unlike the other controls, so code holding the form can reach the preview button
        /// directly.
        /// </summary>
        public SimpleButton btnPreview ;
        private PanelControl palBatchEdit ;
        /// <summary>
        /// Bound to the caller's BatchItemViewEntity list. That same list object is what Preview
        /// and Save hand to the presenter and what ResetChange edits in place.
        /// </summary>
        private DataGridView dgvItems ;
        private LabelControl lblNumsMessage ;
        private XtraTabControl tabEdit ;
        private XtraTabPage tabPageEdit ;
        private LabelControl lblSuffix ;
        private LabelControl lblPrefix ;
        private RadioButton rdoAdd ;
        private RadioButton rdoFindAndReplace ;
        private RadioButton rdoReplaceAll ;
        private LabelControl lblFind ;
        private LabelControl lblReplace ;
        private TextEdit txtFind ;
        private TextEdit txtReplace ;
        private TextEdit txtReplaceAll ;
        private TextEdit txtSuffix ;
        private TextEdit txtPrefix ;
        private RadioButton rdoClearChar ;
        private CheckEdit chkAllChar ;
        private CheckEdit chkAllNum ;
        private CheckEdit chkAllWhite ;
        private CheckEdit chkTitle ;
        /// <summary>
        /// Index 0 is the front of the name and index 1 the back. SetClearChar maps only index 1 to
        /// After.
        /// </summary>
        private ComboBox cbxSelectNum ;
        /// <summary>
        /// Counts the characters to cut when chkTitle is checked. The designer caps it at 60, and
        /// it starts at 0.
        /// </summary>
        private NumericUpDown numSubLength ;
        private LabelControl lblError ;
        /// <summary>
        /// The four declared columns bind by DataPropertyName to BatchItemViewEntity properties,
        /// and itemId is never shown.
        /// </summary>
        private DataGridViewTextBoxColumn itemName ;
        private DataGridViewTextBoxColumn currentValue ;
        private DataGridViewTextBoxColumn editedValue ;
        private DataGridViewTextBoxColumn itemId ;

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so the null check is what lets Dispose
            // run.
            if( disposing && components != null )
            {
                components.Dispose() ;
            }
            base.Dispose(disposing) ;
        }

        /// <summary>
        /// Lays out the product grid on top, the 名称 tab with the four edit modes below it, and the
        /// buttons along the bottom. Only rdoAdd starts checked, and only the prefix and suffix
        /// inputs start enabled. Save is the AcceptButton, so Enter opens the save confirmation.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new SimpleButton() ;
            this.btnSave = new SimpleButton() ;
            this.btnReSet = new SimpleButton() ;
            this.btnPreview = new SimpleButton() ;
            this.lblGridInfo = new LabelControl() ;
            this.palBatchEdit = new PanelControl() ;
            this.dgvItems = new DataGridView() ;
            this.itemName = new DataGridViewTextBoxColumn() ;
            this.currentValue = new DataGridViewTextBoxColumn() ;
            this.editedValue = new DataGridViewTextBoxColumn() ;
            this.itemId = new DataGridViewTextBoxColumn() ;
            this.lblNumsMessage = new LabelControl() ;
            this.tabEdit = new XtraTabControl() ;
            this.tabPageEdit = new XtraTabPage() ;
            this.lblSuffix = new LabelControl() ;
            this.lblPrefix = new LabelControl() ;
            this.rdoAdd = new RadioButton() ;
            this.rdoFindAndReplace = new RadioButton() ;
            this.rdoReplaceAll = new RadioButton() ;
            this.lblFind = new LabelControl() ;
            this.lblReplace = new LabelControl() ;
            this.txtFind = new TextEdit() ;
            this.txtReplace = new TextEdit() ;
            this.txtReplaceAll = new TextEdit() ;
            this.rdoClearChar = new RadioButton() ;
            this.chkAllChar = new CheckEdit() ;
            this.chkAllNum = new CheckEdit() ;
            this.chkAllWhite = new CheckEdit() ;
            this.chkTitle = new CheckEdit() ;
            this.cbxSelectNum = new ComboBox() ;
            this.numSubLength = new NumericUpDown() ;
            this.txtSuffix = new TextEdit() ;
            this.txtPrefix = new TextEdit() ;
            this.lblError = new LabelControl() ;
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit() ;
            this.palBatchEdit.SuspendLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).BeginInit() ;
            this.tabEdit.SuspendLayout() ;
            this.tabPageEdit.SuspendLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).BeginInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).BeginInit() ;
            this.SuspendLayout() ;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = DialogResult.Cancel ;
            this.btnCancel.Location = new Point(538, 462) ;
            this.btnCancel.Name = "btnCancel" ;
            this.btnCancel.Size = new Size(75, 23) ;
            this.btnCancel.TabIndex = 1 ;
            this.btnCancel.Text = "取消" ;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click) ;
            //
            // btnSave
            //
            this.btnSave.Location = new Point(448, 462) ;
            this.btnSave.Name = "btnSave" ;
            this.btnSave.Size = new Size(75, 23) ;
            this.btnSave.TabIndex = 1 ;
            this.btnSave.Text = "保存" ;
            this.btnSave.Click += new EventHandler(this.btnSave_Click) ;
            //
            // btnReSet
            //
            this.btnReSet.Location = new Point(360, 462) ;
            this.btnReSet.Name = "btnReSet" ;
            this.btnReSet.Size = new Size(75, 23) ;
            this.btnReSet.TabIndex = 1 ;
            this.btnReSet.Text = "重来" ;
            this.btnReSet.Click += new EventHandler(this.btnReSet_Click) ;
            //
            // btnPreview
            //
            this.btnPreview.Location = new Point(272, 462) ;
            this.btnPreview.Name = "btnPreview" ;
            this.btnPreview.Size = new Size(75, 23) ;
            this.btnPreview.TabIndex = 0 ;
            this.btnPreview.Text = "预览" ;
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click) ;
            //
            // lblGridInfo
            //
            this.lblGridInfo.Appearance.ForeColor = Color.Blue ;
            this.lblGridInfo.Appearance.Options.UseForeColor = true ;
            this.lblGridInfo.Location = new Point(15, 151) ;
            this.lblGridInfo.Name = "lblGridInfo" ;
            this.lblGridInfo.Size = new Size(0, 14) ;
            this.lblGridInfo.TabIndex = 4 ;
            //
            // palBatchEdit
            //
            this.palBatchEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right ;
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ;
            this.palBatchEdit.Controls.Add(this.dgvItems) ;
            this.palBatchEdit.Controls.Add(this.lblNumsMessage) ;
            this.palBatchEdit.Controls.Add(this.tabEdit) ;
            this.palBatchEdit.Location = new Point(12, 13) ;
            this.palBatchEdit.Name = "palBatchEdit" ;
            this.palBatchEdit.Size = new Size(607, 441) ;
            this.palBatchEdit.TabIndex = 5 ;
            //
            // dgvItems
            //
            this.dgvItems.AllowUserToAddRows = false ;
            this.dgvItems.AllowUserToDeleteRows = false ;
            this.dgvItems.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill ;
            this.dgvItems.BackgroundColor = SystemColors.Window ;
            this.dgvItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize ;
            this.dgvItems.Columns.AddRange(new DataGridViewColumn[] {
                this.itemName,
                this.currentValue,
                this.editedValue,
                this.itemId}) ;
            this.dgvItems.EditMode = DataGridViewEditMode.EditProgrammatically ;
            this.dgvItems.Location = new Point(3, 16) ;
            this.dgvItems.Name = "dgvItems" ;
            this.dgvItems.ReadOnly = true ;
            this.dgvItems.RowHeadersVisible = false ;
            this.dgvItems.RowTemplate.Height = 18 ;
            this.dgvItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect ;
            this.dgvItems.Size = new Size(595, 130) ;
            this.dgvItems.TabIndex = 7 ;
            //
            // itemName
            //
            this.itemName.DataPropertyName = "itemName" ;
            this.itemName.HeaderText = "商品名称" ;
            this.itemName.Name = "itemName" ;
            this.itemName.ReadOnly = true ;
            //
            // currentValue
            //
            this.currentValue.DataPropertyName = "currentValue" ;
            this.currentValue.HeaderText = "当前值" ;
            this.currentValue.Name = "currentValue" ;
            this.currentValue.ReadOnly = true ;
            //
            // editedValue
            //
            this.editedValue.DataPropertyName = "editedValue" ;
            this.editedValue.HeaderText = "修改后值" ;
            this.editedValue.Name = "editedValue" ;
            this.editedValue.ReadOnly = true ;
            //
            // itemId
            //
            this.itemId.DataPropertyName = "itemId" ;
            this.itemId.HeaderText = "商品编号" ;
            this.itemId.Name = "itemId" ;
            this.itemId.ReadOnly = true ;
            this.itemId.Visible = false ;
            //
            // lblNumsMessage
            //
            this.lblNumsMessage.Appearance.ForeColor = Color.Blue ;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true ;
            this.lblNumsMessage.Location = new Point(1, 170) ;
            this.lblNumsMessage.Name = "lblNumsMessage" ;
            this.lblNumsMessage.Size = new Size(0, 14) ;
            this.lblNumsMessage.TabIndex = 9 ;
            //
            // tabEdit
            //
            this.tabEdit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right ;
            this.tabEdit.Location = new Point(1, 196) ;
            this.tabEdit.Name = "tabEdit" ;
            this.tabEdit.SelectedTabPage = this.tabPageEdit ;
            this.tabEdit.Size = new Size(605, 244) ;
            this.tabEdit.TabIndex = 8 ;
            this.tabEdit.TabPages.AddRange(new XtraTabPage[] {
                this.tabPageEdit}) ;
            //
            // tabPageEdit
            //
            this.tabPageEdit.Controls.Add(this.lblSuffix) ;
            this.tabPageEdit.Controls.Add(this.lblPrefix) ;
            this.tabPageEdit.Controls.Add(this.rdoAdd) ;
            this.tabPageEdit.Controls.Add(this.rdoFindAndReplace) ;
            this.tabPageEdit.Controls.Add(this.rdoReplaceAll) ;
            this.tabPageEdit.Controls.Add(this.lblFind) ;
            this.tabPageEdit.Controls.Add(this.lblReplace) ;
            this.tabPageEdit.Controls.Add(this.txtFind) ;
            this.tabPageEdit.Controls.Add(this.txtReplace) ;
            this.tabPageEdit.Controls.Add(this.txtReplaceAll) ;
            this.tabPageEdit.Controls.Add(this.rdoClearChar) ;
            this.tabPageEdit.Controls.Add(this.chkAllChar) ;
            this.tabPageEdit.Controls.Add(this.chkAllNum) ;
            this.tabPageEdit.Controls.Add(this.chkAllWhite) ;
            this.tabPageEdit.Controls.Add(this.chkTitle) ;
            this.tabPageEdit.Controls.Add(this.cbxSelectNum) ;
            this.tabPageEdit.Controls.Add(this.numSubLength) ;
            this.tabPageEdit.Controls.Add(this.txtSuffix) ;
            this.tabPageEdit.Controls.Add(this.txtPrefix) ;
            this.tabPageEdit.Controls.Add(this.lblError) ;
            this.tabPageEdit.Name = "tabPageEdit" ;
            this.tabPageEdit.Padding = new Padding(3) ;
            this.tabPageEdit.Size = new Size(596, 212) ;
            this.tabPageEdit.Text = "名称" ;
            //
            // lblSuffix
            //
            this.lblSuffix.Location = new Point(346, 31) ;
            this.lblSuffix.Name = "lblSuffix" ;
            this.lblSuffix.Size = new Size(36, 14) ;
            this.lblSuffix.TabIndex = 30 ;
            this.lblSuffix.Text = "后缀：" ;
            //
            // lblPrefix
            //
            this.lblPrefix.Location = new Point(131, 31) ;
            this.lblPrefix.Name = "lblPrefix" ;
            this.lblPrefix.Size = new Size(36, 14) ;
            this.lblPrefix.TabIndex = 29 ;
            this.lblPrefix.Text = "前缀：" ;
            //
            // rdoAdd
            //
            this.rdoAdd.AutoSize = true ;
            this.rdoAdd.Checked = true ;
            this.rdoAdd.Location = new Point(11, 25) ;
            this.rdoAdd.Name = "rdoAdd" ;
            this.rdoAdd.Size = new Size(49, 18) ;
            this.rdoAdd.TabIndex = 19 ;
            this.rdoAdd.TabStop = true ;
            this.rdoAdd.Text = "增加" ;
            this.rdoAdd.UseVisualStyleBackColor = true ;
            this.rdoAdd.Click += new EventHandler(this.rdoAdd_Click) ;
            this.rdoAdd.CheckedChanged += new EventHandler(this.rdoAdd_CheckedChanged) ;
            //
            // rdoFindAndReplace
            //
            this.rdoFindAndReplace.AutoSize = true ;
            this.rdoFindAndReplace.Location = new Point(11, 60) ;
            this.rdoFindAndReplace.Name = "rdoFindAndReplace" ;
            this.rdoFindAndReplace.Size = new Size(85, 18) ;
            this.rdoFindAndReplace.TabIndex = 21 ;
            this.rdoFindAndReplace.TabStop = true ;
            this.rdoFindAndReplace.Text = "查找并替换" ;
            this.rdoFindAndReplace.UseVisualStyleBackColor = true ;
            this.rdoFindAndReplace.Click += new EventHandler(this.rdoFindAndReplace_Click) ;
            this.rdoFindAndReplace.CheckedChanged += new EventHandler(this.rdoFindAndReplace_CheckedChanged) ;
            //
            // rdoReplaceAll
            //
            this.rdoReplaceAll.AutoSize = true ;
            this.rdoReplaceAll.Location = new Point(11, 95) ;
            this.rdoReplaceAll.Name = "rdoReplaceAll" ;
            this.rdoReplaceAll.Size = new Size(85, 18) ;
            this.rdoReplaceAll.TabIndex = 20 ;
            this.rdoReplaceAll.TabStop = true ;
            this.rdoReplaceAll.Text = "全部更换为" ;
            this.rdoReplaceAll.UseVisualStyleBackColor = true ;
            this.rdoReplaceAll.Click += new EventHandler(this.rdoReplaceAll_Click) ;
            this.rdoReplaceAll.CheckedChanged += new EventHandler(this.rdoReplaceAll_CheckedChanged) ;
            //
            // lblFind
            //
            this.lblFind.Enabled = false ;
            this.lblFind.Location = new Point(131, 62) ;
            this.lblFind.Name = "lblFind" ;
            this.lblFind.Size = new Size(36, 14) ;
            this.lblFind.TabIndex = 27 ;
            this.lblFind.Text = "查找：" ;
            //
            // lblReplace
            //
            this.lblReplace.Enabled = false ;
            this.lblReplace.Location = new Point(334, 63) ;
            this.lblReplace.Name = "lblReplace" ;
            this.lblReplace.Size = new Size(48, 14) ;
            this.lblReplace.TabIndex = 28 ;
            this.lblReplace.Text = "替换为：" ;
            //
            // txtFind
            //
            this.txtFind.Enabled = false ;
            this.txtFind.Location = new Point(178, 60) ;
            this.txtFind.Name = "txtFind" ;
            this.txtFind.Size = new Size(127, 21) ;
            this.txtFind.TabIndex = 22 ;
            //
            // txtReplace
            //
            this.txtReplace.Enabled = false ;
            this.txtReplace.Location = new Point(393, 60) ;
            this.txtReplace.Name = "txtReplace" ;
            this.txtReplace.Size = new Size(127, 21) ;
            this.txtReplace.TabIndex = 23 ;
            //
            // txtReplaceAll
            //
            this.txtReplaceAll.Enabled = false ;
            this.txtReplaceAll.Location = new Point(106, 94) ;
            this.txtReplaceAll.Name = "txtReplaceAll" ;
            this.txtReplaceAll.Size = new Size(414, 21) ;
            this.txtReplaceAll.TabIndex = 24 ;
            //
            // rdoClearChar
            //
            this.rdoClearChar.AutoSize = true ;
            this.rdoClearChar.Location = new Point(11, 130) ;
            this.rdoClearChar.Name = "rdoClearChar" ;
            this.rdoClearChar.Size = new Size(73, 18) ;
            this.rdoClearChar.TabIndex = 29 ;
            this.rdoClearChar.TabStop = true ;
            this.rdoClearChar.Text = "去除字符" ;
            this.rdoClearChar.UseVisualStyleBackColor = true ;
            this.rdoClearChar.Click += new EventHandler(this.rdoClearChar_Click) ;
            this.rdoClearChar.CheckedChanged += new EventHandler(this.rdoClearChar_CheckedChanged) ;
            //
            // chkAllChar
            //
            this.chkAllChar.Enabled = false ;
            this.chkAllChar.Location = new Point(104, 129) ;
            this.chkAllChar.Name = "chkAllChar" ;
            this.chkAllChar.Properties.Caption = "全部字母" ;
            this.chkAllChar.Size = new Size(75, 19) ;
            this.chkAllChar.TabIndex = 30 ;
            //
            // chkAllNum
            //
            this.chkAllNum.Enabled = false ;
            this.chkAllNum.Location = new Point(184, 129) ;
            this.chkAllNum.Name = "chkAllNum" ;
            this.chkAllNum.Properties.Caption = "全部数字" ;
            this.chkAllNum.Size = new Size(75, 19) ;
            this.chkAllNum.TabIndex = 31 ;
            //
            // chkAllWhite
            //
            this.chkAllWhite.Enabled = false ;
            this.chkAllWhite.Location = new Point(264, 129) ;
            this.chkAllWhite.Name = "chkAllWhite" ;
            this.chkAllWhite.Properties.Caption = "全部空格" ;
            this.chkAllWhite.Size = new Size(75, 19) ;
            this.chkAllWhite.TabIndex = 32 ;
            //
            // chkTitle
            //
            this.chkTitle.Enabled = false ;
            this.chkTitle.Location = new Point(344, 129) ;
            this.chkTitle.Name = "chkTitle" ;
            this.chkTitle.Properties.Caption = "截去" ;
            this.chkTitle.Size = new Size(50, 19) ;
            this.chkTitle.TabIndex = 33 ;
            //
            // cbxSelectNum
            //
            this.cbxSelectNum.DropDownStyle = ComboBoxStyle.DropDownList ;
            this.cbxSelectNum.Enabled = false ;
            this.cbxSelectNum.Items.AddRange(new object[] { "前", "后" }) ;
            this.cbxSelectNum.Location = new Point(398, 128) ;
            this.cbxSelectNum.Name = "cbxSelectNum" ;
            this.cbxSelectNum.SelectedIndex = 0 ;
            this.cbxSelectNum.Size = new Size(50, 20) ;
            this.cbxSelectNum.TabIndex = 34 ;
            //
            // numSubLength
            //
            this.numSubLength.Enabled = false ;
            this.numSubLength.Location = new Point(454, 128) ;
            this.numSubLength.Maximum = new decimal(60) ;
            this.numSubLength.Name = "numSubLength" ;
            this.numSubLength.Size = new Size(66, 21) ;
            this.numSubLength.TabIndex = 35 ;
            //
            // txtSuffix
            //
            this.txtSuffix.Location = new Point(393, 23) ;
            this.txtSuffix.Name = "txtSuffix" ;
            this.txtSuffix.Size = new Size(127, 21) ;
            this.txtSuffix.TabIndex = 25 ;
            //
            // txtPrefix
            //
            this.txtPrefix.Location = new Point(178, 23) ;
            this.txtPrefix.Name = "txtPrefix" ;
            this.txtPrefix.Size = new Size(127, 21) ;
            this.txtPrefix.TabIndex = 26 ;
            //
            // lblError
            //
            this.lblError.Anchor = AnchorStyles.Bottom | AnchorStyles.Left ;
            this.lblError.Appearance.ForeColor = Color.Red ;
            this.lblError.Appearance.Options.UseForeColor = true ;
            this.lblError.Location = new Point(4, 199) ;
            this.lblError.Name = "lblError" ;
            this.lblError.Size = new Size(0, 14) ;
            this.lblError.TabIndex = 8 ;
            //
            // NameTaobaoView
            //
            this.AcceptButton = this.btnSave ;
            this.AutoScaleDimensions = new SizeF(6F, 12F) ;
            this.AutoScaleMode = AutoScaleMode.Font ;
            this.CancelButton = this.btnCancel ;
            this.ClientSize = new Size(623, 492) ;
            this.Controls.Add(this.palBatchEdit) ;
            this.Controls.Add(this.lblGridInfo) ;
            this.Controls.Add(this.btnCancel) ;
            this.Controls.Add(this.btnSave) ;
            this.Controls.Add(this.btnReSet) ;
            this.Controls.Add(this.btnPreview) ;
            this.FormBorderStyle = FormBorderStyle.FixedDialog ;
            this.MaximizeBox = false ;
            this.MinimizeBox = false ;
            this.Name = "NameTaobaoView" ;
            this.RightToLeftLayout = true ;
            this.ShowInTaskbar = false ;
            this.StartPosition = FormStartPosition.CenterScreen ;
            this.Text = "批量修改商品名称" ;
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit() ;
            this.palBatchEdit.ResumeLayout(false) ;
            this.palBatchEdit.PerformLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.tabEdit)).EndInit() ;
            this.tabEdit.ResumeLayout(false) ;
            this.tabPageEdit.ResumeLayout(false) ;
            this.tabPageEdit.PerformLayout() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtFind.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtReplace.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtReplaceAll.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtSuffix.Properties)).EndInit() ;
            ((System.ComponentModel.ISupportInitialize)(this.txtPrefix.Properties)).EndInit() ;
            this.ResumeLayout(false) ;
            this.PerformLayout() ;
        }

        #endregion

        /// <summary>
        /// 视图控制器
        /// </summary>
        public INameTaobaoPresenter NameTaobaoPresenter{ get; set; }

        /// <summary>
        /// 淘宝批量修改界面
        /// </summary>
        public NameTaobaoView()
        {
            // rdoAdd is checked in InitializeComponent before its CheckedChanged handler is
            // attached, so construction raises no presenter call. NameTaobaoPresenter must still
            // be set before the user can touch a radio button.
            this.InitializeComponent() ;
        }

        #region  ImplementMethods

        /// <summary>
        /// 显示界面
        /// </summary>
        public void ShowView()
        {
            // ShowDialog blocks until the form closes. The icon has to be set before it.
            this.Icon = ToolServer.ToolBoxIcon ;
            ShowDialog() ;
        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        /// <param name="itemViews">商品集合</param>
        public void IntialView(IList<BatchItemViewEntity> itemViews)
        {
            // An empty list is not filtered out. It shows 0 in the count and binds an empty grid.
            if( itemViews == null )
            {
                return ;
            }

            // With 5 items this reads "您当前批量修改5个商品". A null list leaves the label and grid
            // untouched.
            lblNumsMessage.Text = "您当前批量修改" + itemViews.Count + "个商品" ;

            // The count label is set first, and UpdateView then binds the grid and colours every
            // row by its EditState.
            UpdateView(itemViews) ;
        }

        /// <summary>
        /// 重置临时的修改
        /// </summary>
        public void ResetChange()
        {
            // The items are read back from the grid's DataSource as a List, so they are the same
            // objects the caller bound through IntialView or UpdateView.
            IList<BatchItemViewEntity> sourceList
                = this.dgvItems.DataSource as List<BatchItemViewEntity> ;

            foreach( BatchItemViewEntity item in sourceList )
            {
                // Clearing the edited value and returning the state to None turns every row black
                // on the redraw below.
                item.EditedValue = string.Empty ;
                item.EditState = EditStateEnum.None ;
            }
            UpdateView(sourceList) ;

            // The text inputs go back to their designer defaults. The checked radio button, and
            // with it the enabled mode, stays as it is.
            this.txtPrefix.Text = string.Empty ;
            this.txtSuffix.Text = string.Empty ;
            this.txtFind.Text = string.Empty ;
            this.txtReplace.Text = string.Empty ;
            this.txtReplaceAll.Text = string.Empty ;
            this.chkAllChar.Checked = false ;
            this.chkAllNum.Checked = false ;
            this.chkAllWhite.Checked = false ;
            this.chkTitle.Checked = false ;
            // Index 0 is 前, the same default the designer sets.
            this.cbxSelectNum.SelectedIndex = 0 ;
            // 0 is the lowest value, since the designer sets only the Maximum.
            this.numSubLength.Value = 0 ;
        }

        /// <summary>
        /// 更新商品列表
        /// </summary>
        /// <param name="items">商品名称列表，与DataGridView绑定</param>
        public void UpdateView(IList<BatchItemViewEntity> items)
        {
            // A presenter passing null keeps the current rows and colours.
            if( items == null )
            {
                return ;
            }

            // Reassigning the list that is already bound does nothing, so a list edited in place
            // (as in ResetChange) would not redraw. Binding an empty list first forces the grid to
            // rebuild its rows from the current item values.
            this.dgvItems.DataSource = new List<BatchItemViewEntity>() ;

            // The caller's list object becomes the DataSource. Later edits to its items show only
            // after the next UpdateView.
            this.dgvItems.DataSource = items ;

            //设置编辑结果列表字体颜色
            foreach( DataGridViewRow row in this.dgvItems.Rows)
            {
                // The cell value is unboxed straight to EditStateEnum. A state not listed here
                // keeps the colour the row already had.
                switch( (EditStateEnum)row.Cells["EditState"].Value )
                {
                    case EditStateEnum.None:
                        row.DefaultCellStyle.ForeColor = Color.Black ;
                        break ;
                    case EditStateEnum.Success:
                        row.DefaultCellStyle.ForeColor = Color.Blue ;
                        break ;
                    case EditStateEnum.Fail:
                        row.DefaultCellStyle.ForeColor = Color.Red ;
                        break ;
                }
            }

            // editState and shopId are not declared in the designer. They exist only as columns
            // the grid generates from BatchItemViewEntity when it is bound, so they are hidden
            // again after every binding.
            this.dgvItems.Columns["EditState"].Visible = false ;
            this.dgvItems.Columns["itemId"].Visible = false ;
            this.dgvItems.Columns["ShopId"].Visible = false ;
        }

        /// <summary>
        /// 改变控件的启用状态
        /// </summary>
        /// <param name="changeType">修改类型</param>
        public void ChangeControlsEnabled(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            // Every branch sets the same nine labels and text fields, so the result never depends
            // on which mode was enabled before.
            switch( changeType )
            {
                // None disables every input, leaving the user no edit to preview or save.
                case NameTaobaoViewEntity.ChangeTypeEnum.None:
                    this.lblPrefix.Enabled = false ;
                    this.txtPrefix.Enabled = false ;
                    this.lblSuffix.Enabled = false ;
                    this.txtSuffix.Enabled = false ;
                    this.lblFind.Enabled = false ;
                    this.txtFind.Enabled = false ;
                    this.lblReplace.Enabled = false ;
                    this.txtReplace.Enabled = false ;
                    this.txtReplaceAll.Enabled = false ;
                    break ;

                // This branch covers Add and any other type not listed. It enables the prefix and
                // suffix fields only.
                default:
                    this.lblPrefix.Enabled = true ;
                    this.txtPrefix.Enabled = true ;
                    this.lblSuffix.Enabled = true ;
                    this.txtSuffix.Enabled = true ;
                    this.lblFind.Enabled = false ;
                    this.txtFind.Enabled = false ;
                    this.lblReplace.Enabled = false ;
                    this.txtReplace.Enabled = false ;
                    this.txtReplaceAll.Enabled = false ;
                    break ;

                // Both boxes are enabled together, because Preview and Save send FindText and
                // ReplaceText as a pair.
                case NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace:
                    this.lblPrefix.Enabled = false ;
                    this.txtPrefix.Enabled = false ;
                    this.lblSuffix.Enabled = false ;
                    this.txtSuffix.Enabled = false ;
                    this.lblFind.Enabled = true ;
                    this.txtFind.Enabled = true ;
                    this.lblReplace.Enabled = true ;
                    this.txtReplace.Enabled = true ;
                    this.txtReplaceAll.Enabled = false ;
                    break ;

                // Every text field is turned off here. The clear-char check boxes, combo and
                // counter are switched on after the switch.
                case NameTaobaoViewEntity.ChangeTypeEnum.ClearChar:
                    this.lblPrefix.Enabled = false ;
                    this.txtPrefix.Enabled = false ;
                    this.lblSuffix.Enabled = false ;
                    this.txtSuffix.Enabled = false ;
                    this.lblFind.Enabled = false ;
                    this.txtFind.Enabled = false ;
                    this.lblReplace.Enabled = false ;
                    this.txtReplace.Enabled = false ;
                    this.txtReplaceAll.Enabled = false ;
                    break ;

                // Replace all uses the one wide box. The radio button serves as its label, so
                // there is no label to enable.
                case NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll:
                    this.lblPrefix.Enabled = false ;
                    this.txtPrefix.Enabled = false ;
                    this.lblSuffix.Enabled = false ;
                    this.txtSuffix.Enabled = false ;
                    this.lblFind.Enabled = false ;
                    this.txtFind.Enabled = false ;
                    this.lblReplace.Enabled = false ;
                    this.txtReplace.Enabled = false ;
                    this.txtReplaceAll.Enabled = true ;
                    break ;
            }

            // 去除字符的选项只在"去除字符"方式下可用
            bool clearChar = changeType == NameTaobaoViewEntity.ChangeTypeEnum.ClearChar ;
            // This runs after the switch for every type, including None and the default branch.
            // Only ClearChar leaves these six enabled.
            this.chkAllChar.Enabled = clearChar ;
            this.chkAllNum.Enabled = clearChar ;
            this.chkAllWhite.Enabled = clearChar ;
            this.chkTitle.Enabled = clearChar ;
            this.cbxSelectNum.Enabled = clearChar ;
            this.numSubLength.Enabled = clearChar ;
        }

        /// <summary>
        /// 弹出修改结束后的错误信息
        /// </summary>
        /// <param name="errorInfo">错误信息</param>
        public void ShowChangeResult(string errorInfo)
        {
            // The label is anchored bottom-left with no fixed width, so long text grows to the
            // right.
            this.lblError.Text = errorInfo ;
        }

        /// <summary>
        /// 用户确认信息
        /// </summary>
        /// <param name="message">提示信息</param>
        public bool AskUser(string message)
        {
            // Button1, OK, is the default button, so pressing Enter confirms.
            DialogResult ret = XtraMessageBox.Show(message,"批量修改提示",MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) ;
            // Closing the box without pressing OK returns false, the same as Cancel.
            return ret.Equals(DialogResult.OK) ;
        }

        /// <summary>
        /// 关闭当前界面
        /// </summary>
        public void CloseView()
        {
            // On a form opened by ShowDialog this ends the call in ShowView.
            this.Close() ;
        }

        #endregion

        #region  ActionEvent

        //选择修改商品名称类型
        private void rdoAdd_Click(object sender, EventArgs e)
        {
            // Click and CheckedChanged both report an edit type, so OnChangeEditType can run more
            // than once for one selection and has to tolerate repeats.
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.Add) ;
        }

        //选择修改商品名称类型
        private void rdoFindAndReplace_Click(object sender, EventArgs e)
        {
            // Click fires even when the button is already checked, and CheckedChanged does not
            // fire then. The pair reports a mode whether or not the check changed.
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace) ;
        }

        //选择修改商品名称类型
        private void rdoReplaceAll_Click(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll) ;
        }

        /// <summary>
        /// 预览名称修改结果
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // A fresh entity is built per preview, so values from an earlier mode are never
            // carried over. Fields of the modes not chosen keep their defaults.
            NameTaobaoViewEntity entity = new NameTaobaoViewEntity() ;

            // The three radio buttons share one container, so at most one branch runs. If none is
            // checked, ChangeType keeps the NameTaobaoViewEntity default.
            if( this.rdoAdd.Checked )
            {
                entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.Add ;
                // Trim drops spaces at both ends, so a prefix of "  Sale " is sent as "Sale". A
                // prefix made only of spaces is sent as an empty string.
                entity.Prefix = this.txtPrefix.Text.Trim() ;
                entity.Suffix = this.txtSuffix.Text.Trim() ;
            }
            if( this.rdoFindAndReplace.Checked )
            {
                // Both strings are trimmed, so leading or trailing spaces can neither be searched
                // for nor inserted.
                entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace ;
                entity.FindText = this.txtFind.Text.Trim() ;
                entity.ReplaceText = this.txtReplace.Text.Trim() ;
            }
            if( rdoReplaceAll.Checked )
            {
                entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll ;
                // This value replaces the whole name, and an entry of only spaces becomes an empty
                // string after Trim.
                entity.NewItemName = this.txtReplaceAll.Text.Trim() ;
            }
            if( rdoClearChar.Checked )
            {
                // The clear-char fields come from SetClearChar, which Save also uses, so Preview
                // and Save build the same entity from the same inputs.
                SetClearChar(entity) ;
            }

            // The entity carries the bound list itself, so the presenter sees the same items the
            // grid shows. This is null when the grid holds another IList type.
            entity.SourceViewEntityList = this.dgvItems.DataSource as List<BatchItemViewEntity> ;

            // The handler does no checking of its own and sends whatever the fields hold.
            this.NameTaobaoPresenter.OnPreviewChange(entity) ;
        }

        /// <summary>
        /// 重新修改名称
        /// </summary>
        private void btnReSet_Click(object sender, EventArgs e)
        {
            // Reset runs entirely in the view, and the presenter is not told.
            ResetChange() ;
        }

        /// <summary>
        /// 保存修改的商品名称
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save asks for confirmation itself rather than through AskUser. Cancel or closing the
            // box sends nothing to the presenter.
            DialogResult ret = XtraMessageBox.Show("您确定要批量修改商品名称吗？","批量修改提示",
                MessageBoxButtons.OKCancel,MessageBoxIcon.Question) ;
            if( ret.Equals(DialogResult.OK) )
            {
                // The entity is built only after OK, with the same steps as btnPreview_Click, so a
                // save does not depend on an earlier preview.
                NameTaobaoViewEntity entity = new NameTaobaoViewEntity() ;

                if( this.rdoAdd.Checked )
                {
                    entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.Add ;
                    entity.Prefix = this.txtPrefix.Text.Trim() ;
                    entity.Suffix = this.txtSuffix.Text.Trim() ;
                }
                if( this.rdoFindAndReplace.Checked )
                {
                    entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace ;
                    entity.FindText = this.txtFind.Text.Trim() ;
                    entity.ReplaceText = this.txtReplace.Text.Trim() ;
                }
                if( rdoReplaceAll.Checked )
                {
                    entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll ;
                    entity.NewItemName = this.txtReplaceAll.Text.Trim() ;
                }
                if( rdoClearChar.Checked )
                {
                    SetClearChar(entity) ;
                }

                // Save sends the same bound list object that Preview does.
                entity.SourceViewEntityList = this.dgvItems.DataSource as List<BatchItemViewEntity> ;

                this.NameTaobaoPresenter.OnSaveChange(entity) ;
            }
        }

        /// <summary>
        /// 取消修改
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so Esc reaches this handler too.
            this.Close() ;
        }

        //选择修改商品名称类型
        private void rdoAdd_CheckedChanged(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.Add) ;
        }

        //选择修改商品名称类型
        private void rdoFindAndReplace_CheckedChanged(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.FindAndReplace) ;
        }

        //选择修改商品名称类型
        private void rdoReplaceAll_CheckedChanged(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll) ;
        }

        //选择修改商品名称类型
        private void rdoClearChar_Click(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.ClearChar) ;
        }

        //选择修改商品名称类型
        private void rdoClearChar_CheckedChanged(object sender, EventArgs e)
        {
            this.NameTaobaoPresenter.OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum.ClearChar) ;
        }

        /// <summary>
        /// 去除字符：全部字母、全部数字、全部空格，或截去前/后若干个字
        /// </summary>
        private void SetClearChar(NameTaobaoViewEntity entity)
        {
            // SetClearChar sets ChangeType itself, so a caller only has to call it when
            // rdoClearChar is checked.
            entity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.ClearChar ;
            // The four check boxes are read as independent flags, and several can be sent at once.
            // SelectNum and SubLength are sent even when chkTitle is off.
            entity.AllChar = this.chkAllChar.Checked ;
            entity.AllNum = this.chkAllNum.Checked ;
            entity.AllWhite = this.chkAllWhite.Checked ;
            entity.Title = this.chkTitle.Checked ;
            // Choosing 后 gives index 1 and After. Index 0 and any other index give Before.
            entity.SelectNum = this.cbxSelectNum.SelectedIndex == 1
                ? NameTaobaoViewEntity.SelectNumEnum.After
                : NameTaobaoViewEntity.SelectNumEnum.Before ;
            // The cast drops any fractional part. The designer range is 0 to 60, so a value of 5
            // sends SubLength 5.
            entity.SubLength = (int)this.numSubLength.Value ;
        }

        #endregion
    }
}
