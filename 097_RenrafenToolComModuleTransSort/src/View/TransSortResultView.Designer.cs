namespace Renrafen.Tool.ComModule.TransSort.View
{
    partial class TransSortResultView
    {
        private System.ComponentModel.IContainer components = null;
        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton grdTransSortResult;
        private DevExpress.XtraEditors.SimpleButton BatchTransSortBtn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnBatchDelete;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private System.Windows.Forms.CheckBox cbIsTransEnd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.grdTransSortResult = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton();
            this.BatchTransSortBtn = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cbIsTransEnd = new System.Windows.Forms.CheckBox();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.btnBatchDelete = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grdTransSortResult
            // 
            this.grdTransSortResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTransSortResult.DataName = null;
            this.grdTransSortResult.InfoVisible = true;
            this.grdTransSortResult.Location = new System.Drawing.Point(4, 1);
            this.grdTransSortResult.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdTransSortResult.Name = "grdTransSortResult";
            this.grdTransSortResult.Size = new System.Drawing.Size(971, 515);
            this.grdTransSortResult.TabIndex = 1;
            // 
            // BatchTransSortBtn
            // 
            this.BatchTransSortBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BatchTransSortBtn.Location = new System.Drawing.Point(771, 11);
            this.BatchTransSortBtn.Name = "BatchTransSortBtn";
            this.BatchTransSortBtn.Size = new System.Drawing.Size(90, 23);
            this.BatchTransSortBtn.TabIndex = 3;
            this.BatchTransSortBtn.Text = "批量设置类目";
            this.BatchTransSortBtn.Click += new System.EventHandler(this.BatchTransSortBtn_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.cbIsTransEnd);
            this.splitContainer1.Panel1.Controls.Add(this.memoEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.btnBatchDelete);
            this.splitContainer1.Panel1.Controls.Add(this.BatchTransSortBtn);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grdTransSortResult);
            this.splitContainer1.Size = new System.Drawing.Size(980, 569);
            this.splitContainer1.SplitterDistance = 48;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 4;
            // 
            // cbIsTransEnd
            // 
            this.cbIsTransEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbIsTransEnd.AutoSize = true;
            this.cbIsTransEnd.Location = new System.Drawing.Point(629, 16);
            this.cbIsTransEnd.Name = "cbIsTransEnd";
            this.cbIsTransEnd.Size = new System.Drawing.Size(122, 18);
            this.cbIsTransEnd.TabIndex = 6;
            this.cbIsTransEnd.Text = "仅显示未转换完成";
            this.cbIsTransEnd.UseVisualStyleBackColor = true;
            this.cbIsTransEnd.CheckedChanged += new System.EventHandler(this.cbIsTransEnd_CheckedChanged);
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "如果转换后的类目为空，则请点击“设置类目”或“批量设置类目”，以设置商品所属的类目。所有商品的类目设置完成后，才能进行下一步";
            this.memoEdit1.Location = new System.Drawing.Point(6, 5);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.memoEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.memoEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoEdit1.Size = new System.Drawing.Size(490, 39);
            this.memoEdit1.TabIndex = 5;
            // 
            // btnBatchDelete
            // 
            this.btnBatchDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchDelete.Location = new System.Drawing.Point(877, 11);
            this.btnBatchDelete.Name = "btnBatchDelete";
            this.btnBatchDelete.Size = new System.Drawing.Size(88, 23);
            this.btnBatchDelete.TabIndex = 4;
            this.btnBatchDelete.Text = "批量删除商品";
            this.btnBatchDelete.Click += new System.EventHandler(this.btnBatchDelete_Click);
            // 
            // TransSortResultView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "TransSortResultView";
            this.Size = new System.Drawing.Size(980, 569);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
