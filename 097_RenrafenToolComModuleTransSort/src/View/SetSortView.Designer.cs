namespace Renrafen.Tool.ComModule.TransSort.View
{
    partial class SetSortView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetSortView));
            this.grdSortRelList = new Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox();
            this.sysName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortPath1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sysName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortPath2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sortName2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.operate = new System.Windows.Forms.DataGridViewLinkColumn();
            this.sortId1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clearSort = new System.Windows.Forms.DataGridViewLinkColumn();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdSortRelList)).BeginInit();
            this.SuspendLayout();
            // 
            // grdSortRelList
            // 
            this.grdSortRelList.AllowUserToAddRows = false;
            this.grdSortRelList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Info;
            this.grdSortRelList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdSortRelList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdSortRelList.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdSortRelList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdSortRelList.CheckBoxColumnVisible = false;
            this.grdSortRelList.CheckedChangedWithRowSelected = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdSortRelList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdSortRelList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdSortRelList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sysName1,
            this.sortPath1,
            this.sortName1,
            this.sysName2,
            this.sortPath2,
            this.sortName2,
            this.operate,
            this.sortId1,
            this.clearSort});
            this.grdSortRelList.DispalyTotalInfo = true;
            this.grdSortRelList.Location = new System.Drawing.Point(4, 9);
            this.grdSortRelList.MinimumSize = new System.Drawing.Size(298, 122);
            this.grdSortRelList.Name = "grdSortRelList";
            this.grdSortRelList.ReadOnly = true;
            this.grdSortRelList.RowHeadersWidth = 65;
            this.grdSortRelList.RowTemplate.Height = 18;
            this.grdSortRelList.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdSortRelList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdSortRelList.Size = new System.Drawing.Size(884, 518);
            this.grdSortRelList.TabIndex = 2;
            this.grdSortRelList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.grdSortRelList_CellMouseClick);
            this.grdSortRelList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdSortRelList_CellEndEdit);
            // 
            // sysName1
            // 
            this.sysName1.HeaderText = "源平台";
            this.sysName1.Name = "sysName1";
            this.sysName1.ReadOnly = true;
            this.sysName1.Width = 70;
            // 
            // sortPath1
            // 
            this.sortPath1.HeaderText = "转换前类目路径";
            this.sortPath1.Name = "sortPath1";
            this.sortPath1.ReadOnly = true;
            this.sortPath1.Width = 165;
            // 
            // sortName1
            // 
            this.sortName1.HeaderText = "转换前类目名称";
            this.sortName1.Name = "sortName1";
            this.sortName1.ReadOnly = true;
            this.sortName1.Width = 120;
            // 
            // sysName2
            // 
            this.sysName2.HeaderText = "目标平台";
            this.sysName2.Name = "sysName2";
            this.sysName2.ReadOnly = true;
            this.sysName2.Width = 70;
            // 
            // sortPath2
            // 
            this.sortPath2.HeaderText = "转换后类目路径";
            this.sortPath2.Name = "sortPath2";
            this.sortPath2.ReadOnly = true;
            this.sortPath2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sortPath2.Width = 165;
            // 
            // sortName2
            // 
            this.sortName2.HeaderText = "转换后类目名称";
            this.sortName2.Name = "sortName2";
            this.sortName2.ReadOnly = true;
            this.sortName2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sortName2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.sortName2.Width = 120;
            // 
            // operate
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.operate.DefaultCellStyle = dataGridViewCellStyle3;
            this.operate.HeaderText = "设置类目";
            this.operate.Name = "operate";
            this.operate.ReadOnly = true;
            this.operate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.operate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.operate.Width = 65;
            // 
            // sortId1
            // 
            this.sortId1.HeaderText = "源类目id";
            this.sortId1.Name = "sortId1";
            this.sortId1.ReadOnly = true;
            this.sortId1.Visible = false;
            // 
            // clearSort
            // 
            this.clearSort.HeaderText = "";
            this.clearSort.Name = "clearSort";
            this.clearSort.ReadOnly = true;
            this.clearSort.Width = 40;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(720, 533);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(807, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(81, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SetSortView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 566);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdSortRelList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetSortView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置类目对应关系";
            ((System.ComponentModel.ISupportInitialize)(this.grdSortRelList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenDataGridViewWithCheckBox grdSortRelList;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortPath1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sysName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortPath2;
        private System.Windows.Forms.DataGridViewComboBoxColumn sortName2;
        private System.Windows.Forms.DataGridViewLinkColumn operate;
        private System.Windows.Forms.DataGridViewTextBoxColumn sortId1;
        private System.Windows.Forms.DataGridViewLinkColumn clearSort;
    }
}
