namespace Renrafen.Tool.ComModule.Batch.View
{
    partial class DescriptionTaobaoView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnReSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.lblGridInfo = new DevExpress.XtraEditors.LabelControl();
            this.palBatchEdit = new DevExpress.XtraEditors.PanelControl();
            this.lblNumsMessage = new DevExpress.XtraEditors.LabelControl();
            this.tabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.lblError = new DevExpress.XtraEditors.LabelControl();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.rdoUseNewContent = new System.Windows.Forms.RadioButton();
            this.rdoAddHeadAndFoot = new System.Windows.Forms.RadioButton();
            this.rdoCutHeadAndFoot = new System.Windows.Forms.RadioButton();
            this.rdoFindAndReplace = new System.Windows.Forms.RadioButton();
            this.dgvPrdList = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).BeginInit();
            this.palBatchEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).BeginInit();
            this.tabControl2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(538, 462);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(448, 462);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReSet
            // 
            this.btnReSet.Location = new System.Drawing.Point(360, 462);
            this.btnReSet.Name = "btnReSet";
            this.btnReSet.Size = new System.Drawing.Size(75, 23);
            this.btnReSet.TabIndex = 3;
            this.btnReSet.Text = "重来";
            this.btnReSet.Click += new System.EventHandler(this.btnReSet_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(272, 462);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 2;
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
            this.palBatchEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.palBatchEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.palBatchEdit.Controls.Add(this.lblNumsMessage);
            this.palBatchEdit.Controls.Add(this.tabControl2);
            this.palBatchEdit.Controls.Add(this.dgvPrdList);
            this.palBatchEdit.Location = new System.Drawing.Point(12, 13);
            this.palBatchEdit.Name = "palBatchEdit";
            this.palBatchEdit.Size = new System.Drawing.Size(607, 441);
            this.palBatchEdit.TabIndex = 5;
            // 
            // lblNumsMessage
            // 
            this.lblNumsMessage.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblNumsMessage.Appearance.Options.UseForeColor = true;
            this.lblNumsMessage.Location = new System.Drawing.Point(0, 132);
            this.lblNumsMessage.Name = "lblNumsMessage";
            this.lblNumsMessage.Size = new System.Drawing.Size(0, 14);
            this.lblNumsMessage.TabIndex = 27;
            // 
            // tabControl2
            // 
            this.tabControl2.Location = new System.Drawing.Point(3, 149);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedTabPage = this.tabPage6;
            this.tabControl2.Size = new System.Drawing.Size(598, 291);
            this.tabControl2.TabIndex = 26;
            this.tabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage6});
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.lblError);
            this.tabPage6.Controls.Add(this.pnlMain);
            this.tabPage6.Controls.Add(this.rdoUseNewContent);
            this.tabPage6.Controls.Add(this.rdoAddHeadAndFoot);
            this.tabPage6.Controls.Add(this.rdoCutHeadAndFoot);
            this.tabPage6.Controls.Add(this.rdoFindAndReplace);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(589, 259);
            this.tabPage6.Text = "商品描述";
            // 
            // lblError
            // 
            this.lblError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblError.Appearance.Options.UseForeColor = true;
            this.lblError.Location = new System.Drawing.Point(7, 247);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 14);
            this.lblError.TabIndex = 5;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Location = new System.Drawing.Point(4, 30);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(583, 214);
            this.pnlMain.TabIndex = 4;
            // 
            // rdoUseNewContent
            // 
            this.rdoUseNewContent.AutoSize = true;
            this.rdoUseNewContent.Location = new System.Drawing.Point(332, 7);
            this.rdoUseNewContent.Name = "rdoUseNewContent";
            this.rdoUseNewContent.Size = new System.Drawing.Size(85, 18);
            this.rdoUseNewContent.TabIndex = 3;
            this.rdoUseNewContent.Text = "使用新内容";
            this.rdoUseNewContent.UseVisualStyleBackColor = true;
            this.rdoUseNewContent.Click += new System.EventHandler(this.rdoUseNewContent_Click);
            // 
            // rdoAddHeadAndFoot
            // 
            this.rdoAddHeadAndFoot.AutoSize = true;
            this.rdoAddHeadAndFoot.Location = new System.Drawing.Point(221, 7);
            this.rdoAddHeadAndFoot.Name = "rdoAddHeadAndFoot";
            this.rdoAddHeadAndFoot.Size = new System.Drawing.Size(109, 18);
            this.rdoAddHeadAndFoot.TabIndex = 2;
            this.rdoAddHeadAndFoot.Text = "首尾添加新内容";
            this.rdoAddHeadAndFoot.UseVisualStyleBackColor = true;
            this.rdoAddHeadAndFoot.Click += new System.EventHandler(this.rdoAddHeadAndFoot_Click);
            // 
            // rdoCutHeadAndFoot
            // 
            this.rdoCutHeadAndFoot.AutoSize = true;
            this.rdoCutHeadAndFoot.Location = new System.Drawing.Point(108, 6);
            this.rdoCutHeadAndFoot.Name = "rdoCutHeadAndFoot";
            this.rdoCutHeadAndFoot.Size = new System.Drawing.Size(97, 18);
            this.rdoCutHeadAndFoot.TabIndex = 1;
            this.rdoCutHeadAndFoot.Text = "去除首尾内容";
            this.rdoCutHeadAndFoot.UseVisualStyleBackColor = true;
            this.rdoCutHeadAndFoot.Click += new System.EventHandler(this.rdoCutHeadAndFoot_Click);
            // 
            // rdoFindAndReplace
            // 
            this.rdoFindAndReplace.AutoSize = true;
            this.rdoFindAndReplace.Checked = true;
            this.rdoFindAndReplace.Location = new System.Drawing.Point(9, 7);
            this.rdoFindAndReplace.Name = "rdoFindAndReplace";
            this.rdoFindAndReplace.Size = new System.Drawing.Size(85, 18);
            this.rdoFindAndReplace.TabIndex = 0;
            this.rdoFindAndReplace.TabStop = true;
            this.rdoFindAndReplace.Text = "查找并替换";
            this.rdoFindAndReplace.UseVisualStyleBackColor = true;
            this.rdoFindAndReplace.Click += new System.EventHandler(this.rdoFindAndReplace_Click);
            // 
            // dgvPrdList
            // 
            this.dgvPrdList.AllowUserToAddRows = false;
            this.dgvPrdList.AllowUserToDeleteRows = false;
            this.dgvPrdList.AllowUserToResizeRows = false;
            this.dgvPrdList.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrdList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrdList.Location = new System.Drawing.Point(4, 1);
            this.dgvPrdList.Name = "dgvPrdList";
            this.dgvPrdList.RowHeadersVisible = false;
            this.dgvPrdList.RowTemplate.Height = 23;
            this.dgvPrdList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPrdList.Size = new System.Drawing.Size(597, 130);
            this.dgvPrdList.TabIndex = 25;
            // 
            // DescriptionTaobaoView
            // 
            this.AcceptButton = this.btnSave;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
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
            this.Name = "DescriptionTaobaoView";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "批量修改商品描述";
            ((System.ComponentModel.ISupportInitialize)(this.palBatchEdit)).EndInit();
            this.palBatchEdit.ResumeLayout(false);
            this.palBatchEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl2)).EndInit();
            this.tabControl2.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrdList)).EndInit();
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
        private DevExpress.XtraTab.XtraTabControl tabControl2;
        private DevExpress.XtraTab.XtraTabPage tabPage6;
        private DevExpress.XtraEditors.LabelControl lblError;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private System.Windows.Forms.RadioButton rdoUseNewContent;
        private System.Windows.Forms.RadioButton rdoAddHeadAndFoot;
        private System.Windows.Forms.RadioButton rdoCutHeadAndFoot;
        private System.Windows.Forms.RadioButton rdoFindAndReplace;
        private System.Windows.Forms.DataGridView dgvPrdList;
        private DevExpress.XtraEditors.LabelControl lblNumsMessage;
    }
}
