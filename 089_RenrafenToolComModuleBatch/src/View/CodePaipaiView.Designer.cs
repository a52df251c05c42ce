namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class CodePaipaiView
    {
        /// <summary>
        /// 保存
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSave;
        /// <summary>
        /// 重来
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnReSet;
        /// <summary>
        /// 提示信息
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblGridInfo;
        /// <summary>
        /// 预览
        /// </summary>
        public DevExpress.XtraEditors.SimpleButton btnPreview;
        /// <summary>
        /// 显示信息面板
        /// </summary>
        private System.Windows.Forms.Panel palBatchEdit;
        /// <summary>
        /// 显示被编辑的信息
        /// </summary>
        private System.Windows.Forms.DataGridView dgvItems;
        /// <summary>
        /// 显示消息提示
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
        /// <summary>
        /// 数据选项卡
        /// </summary>
        private System.Windows.Forms.TabControl tabEdit;
        /// <summary>
        /// 商家编码选项卡
        /// </summary>
        private System.Windows.Forms.TabPage tabPageEdit;
        /// <summary>
        /// 显示错误信息
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblError;
        /// <summary>
        /// 商品名称
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn itemName;
        /// <summary>
        /// 当前值
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn currentValue;
        /// <summary>
        /// 编辑后的值
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn editedValue;
        /// <summary>
        /// 商品编号
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn itemId;
        /// <summary>
        /// 提示标签
        /// </summary>
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        /// <summary>
        /// 取消
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// 主面板
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlMain;
        /// <summary>
        /// 替换
        /// </summary>
        private System.Windows.Forms.RadioButton rdoUseNewContent;
        /// <summary>
        /// 首尾
        /// </summary>
        private System.Windows.Forms.RadioButton rdoAddHeadAndFoot;
        /// <summary>
        /// 编辑
        /// </summary>
        private System.Windows.Forms.RadioButton rdoEdit;
        /// <summary>
        /// 查找替换
        /// </summary>
        private System.Windows.Forms.RadioButton rdoFindAndReplace;

        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>
        /// Clean up any resources being used.
        ///</summary>
        ///<param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new System.Windows.Forms.Panel();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.itemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currentValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.editedValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.itemId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabEdit = new System.Windows.Forms.TabControl();
            this.tabPageEdit = new System.Windows.Forms.TabPage();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.rdoUseNewContent = new System.Windows.Forms.RadioButton();
            this.rdoAddHeadAndFoot = new System.Windows.Forms.RadioButton();
            this.rdoEdit = new System.Windows.Forms.RadioButton();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.tabEdit.SuspendLayout();
            this.tabPageEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 509);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 509);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 1;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 509);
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
            this.lblGridInfo.Location = new System.Drawing.Point(18, 178);
            this.lblGridInfo.Name = "lblGridInfo";
            this.lblGridInfo.Size = new System.Drawing.Size(0, 14);
            this.lblGridInfo.TabIndex = 4;
            // 
            // palBatchEdit
            // 
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.Controls.Add(this.dgvItems);
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabEdit);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 490);
            this.palBatchEdit.TabIndex = 5;
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.itemName,
            this.currentValue,
            this.editedValue,
            this.itemId});
            this.dgvItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvItems.Location = new System.Drawing.Point(6, 5);
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.RowTemplate.Height = 18;
            this.dgvItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItems.Size = new System.Drawing.Size(595, 139);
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
            this.lblNumsMessage.Location = new System.Drawing.Point(3, 167);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 9;
            // 
            // tabEdit
            // 
            this.tabEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabEdit.Controls.Add(this.tabPageEdit);
            this.tabEdit.Location = new System.Drawing.Point(8, 191);
            this.tabEdit.Name = "tabEdit";
            this.tabEdit.SelectedIndex = 0;
            this.tabEdit.Size = new System.Drawing.Size(601, 297);
            this.tabEdit.TabIndex = 8;
            // 
            // tabPageEdit
            // 
            this.tabPageEdit.Controls.Add(this.pnlMain);
            this.tabPageEdit.Controls.Add(this.rdoUseNewContent);
            this.tabPageEdit.Controls.Add(this.rdoAddHeadAndFoot);
            this.tabPageEdit.Controls.Add(this.rdoEdit);
            this.tabPageEdit.Controls.Add(this.rdoFindAndReplace);
            this.tabPageEdit.Controls.Add(this.renrafenLabel1);
            this.tabPageEdit.Controls.Add(this.lblError);
            this.tabPageEdit.Location = new System.Drawing.Point(4, 21);
            this.tabPageEdit.Name = "tabPageEdit";
            this.tabPageEdit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEdit.Size = new System.Drawing.Size(593, 272);
            this.tabPageEdit.TabIndex = 0;
            this.tabPageEdit.Text = "商家编码";
            this.tabPageEdit.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Appearance.Options.UseBackColor = true;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Location = new System.Drawing.Point(1, 30);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(586, 208);
            this.pnlMain.TabIndex = 120;
            // 
            // rdoUseNewContent
            // 
            this.rdoUseNewContent.AutoSize = true;
            this.rdoUseNewContent.Location = new System.Drawing.Point(326, 7);
            this.rdoUseNewContent.Name = "rdoUseNewContent";
            this.rdoUseNewContent.Size = new System.Drawing.Size(85, 18);
            this.rdoUseNewContent.TabIndex = 119;
            this.rdoUseNewContent.Text = "使用新内容";
            this.rdoUseNewContent.UseVisualStyleBackColor = true;
            this.rdoUseNewContent.Click += new System.EventHandler(this.rdoUseNewContent_Click);
            // 
            // rdoAddHeadAndFoot
            // 
            this.rdoAddHeadAndFoot.AutoSize = true;
            this.rdoAddHeadAndFoot.Location = new System.Drawing.Point(196, 7);
            this.rdoAddHeadAndFoot.Name = "rdoAddHeadAndFoot";
            this.rdoAddHeadAndFoot.Size = new System.Drawing.Size(109, 18);
            this.rdoAddHeadAndFoot.TabIndex = 118;
            this.rdoAddHeadAndFoot.Text = "首尾添加新内容";
            this.rdoAddHeadAndFoot.UseVisualStyleBackColor = true;
            this.rdoAddHeadAndFoot.Click += new System.EventHandler(this.rdoAddHeadAndFoot_Click);
            // 
            // rdoEdit
            // 
            this.rdoEdit.AutoSize = true;
            this.rdoEdit.Checked = true;
            this.rdoEdit.Location = new System.Drawing.Point(6, 7);
            this.rdoEdit.Name = "rdoEdit";
            this.rdoEdit.Size = new System.Drawing.Size(73, 18);
            this.rdoEdit.TabIndex = 117;
            this.rdoEdit.TabStop = true;
            this.rdoEdit.Text = "重新设置";
            this.rdoEdit.UseVisualStyleBackColor = true;
            this.rdoEdit.Click += new System.EventHandler(this.rdoEdit_Click);
            // 
            // rdoFindAndReplace
            // 
            this.rdoFindAndReplace.AutoSize = true;
            this.rdoFindAndReplace.Location = new System.Drawing.Point(94, 7);
            this.rdoFindAndReplace.Name = "rdoFindAndReplace";
            this.rdoFindAndReplace.Size = new System.Drawing.Size(85, 18);
            this.rdoFindAndReplace.TabIndex = 116;
            this.rdoFindAndReplace.Text = "查找并替换";
            this.rdoFindAndReplace.UseVisualStyleBackColor = true;
            this.rdoFindAndReplace.Click += new System.EventHandler(this.rdoFindAndReplace_Click);
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.Location = new System.Drawing.Point(0, 0);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = false;
            this.renrafenLabel1.Size = new System.Drawing.Size(0, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 102;
            // 
            // lblError
            // 
            this.lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(7, 224);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 8;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(536, 509);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CodePaipaiView
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 536);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.palBatchEdit);
            this.Controls.Add(this.lblGridInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReSet);
            this.Controls.Add(this.btnPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodePaipaiView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商家编码";
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.tabEdit.ResumeLayout(false);
            this.tabPageEdit.ResumeLayout(false);
            this.tabPageEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
