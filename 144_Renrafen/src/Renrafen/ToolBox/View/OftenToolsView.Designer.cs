namespace Renrafen.ToolBox.View
{
    partial class OftenToolsView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OftenToolsView));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageAllTool = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.txtKeys = new DevExpress.XtraEditors.TextEdit();
            this.dgvAllTool = new System.Windows.Forms.DataGridView();
            this.allToolImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.allToolName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allToolSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allToolOpe = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tabPageLatestUse = new DevExpress.XtraTab.XtraTabPage();
            this.dgvLatestUse = new System.Windows.Forms.DataGridView();
            this.toolImg = new System.Windows.Forms.DataGridViewImageColumn();
            this.toolName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolSummary = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolOpe = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn2 = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageAllTool.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtKeys.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllTool)).BeginInit();
            this.tabPageLatestUse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLatestUse)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageAllTool;
            this.tabControl1.Size = new System.Drawing.Size(577, 395);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageLatestUse,
            this.tabPageAllTool});
            // 
            // tabPageAllTool
            // 
            this.tabPageAllTool.Controls.Add(this.splitContainer1);
            this.tabPageAllTool.Name = "tabPageAllTool";
            this.tabPageAllTool.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAllTool.Size = new System.Drawing.Size(568, 363);
            this.tabPageAllTool.Text = "所有工具";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnSearch);
            this.splitContainer1.Panel1.Controls.Add(this.txtKeys);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgvAllTool);
            this.splitContainer1.Size = new System.Drawing.Size(562, 357);
            this.splitContainer1.SplitterDistance = 35;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(205, 5);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Text = "搜索";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtKeys
            // 
            this.txtKeys.Location = new System.Drawing.Point(3, 6);
            this.txtKeys.Name = "txtKeys";
            this.txtKeys.Size = new System.Drawing.Size(196, 21);
            this.txtKeys.TabIndex = 0;
            this.txtKeys.TextChanged += new System.EventHandler(this.txtKeys_TextChanged);
            // 
            // dgvAllTool
            // 
            this.dgvAllTool.AllowUserToAddRows = false;
            this.dgvAllTool.AllowUserToDeleteRows = false;
            this.dgvAllTool.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAllTool.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAllTool.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAllTool.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.allToolImg,
            this.allToolName,
            this.allToolSummary,
            this.allToolOpe});
            this.dgvAllTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAllTool.GridColor = System.Drawing.SystemColors.GrayText;
            this.dgvAllTool.Location = new System.Drawing.Point(0, 0);
            this.dgvAllTool.Name = "dgvAllTool";
            this.dgvAllTool.ReadOnly = true;
            this.dgvAllTool.RowTemplate.Height = 23;
            this.dgvAllTool.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllTool.Size = new System.Drawing.Size(562, 318);
            this.dgvAllTool.TabIndex = 1;
            this.dgvAllTool.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAllTool_CellMouseClick);
            // 
            // allToolImg
            // 
            this.allToolImg.HeaderText = "";
            this.allToolImg.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.allToolImg.Name = "allToolImg";
            this.allToolImg.ReadOnly = true;
            this.allToolImg.Width = 60;
            // 
            // allToolName
            // 
            this.allToolName.HeaderText = "工具名称";
            this.allToolName.Name = "allToolName";
            this.allToolName.ReadOnly = true;
            // 
            // allToolSummary
            // 
            this.allToolSummary.HeaderText = "摘要";
            this.allToolSummary.Name = "allToolSummary";
            this.allToolSummary.ReadOnly = true;
            this.allToolSummary.Width = 245;
            // 
            // allToolOpe
            // 
            this.allToolOpe.HeaderText = "";
            this.allToolOpe.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.allToolOpe.Name = "allToolOpe";
            this.allToolOpe.ReadOnly = true;
            this.allToolOpe.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.allToolOpe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.allToolOpe.Width = 110;
            // 
            // tabPageLatestUse
            // 
            this.tabPageLatestUse.Controls.Add(this.dgvLatestUse);
            this.tabPageLatestUse.Name = "tabPageLatestUse";
            this.tabPageLatestUse.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLatestUse.Size = new System.Drawing.Size(568, 363);
            this.tabPageLatestUse.Text = "最近使用工具";
            // 
            // dgvLatestUse
            // 
            this.dgvLatestUse.AllowUserToAddRows = false;
            this.dgvLatestUse.AllowUserToDeleteRows = false;
            this.dgvLatestUse.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvLatestUse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvLatestUse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLatestUse.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.toolImg,
            this.toolName,
            this.toolSummary,
            this.toolOpe});
            this.dgvLatestUse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLatestUse.GridColor = System.Drawing.SystemColors.GrayText;
            this.dgvLatestUse.Location = new System.Drawing.Point(3, 3);
            this.dgvLatestUse.Name = "dgvLatestUse";
            this.dgvLatestUse.ReadOnly = true;
            this.dgvLatestUse.RowTemplate.Height = 23;
            this.dgvLatestUse.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLatestUse.Size = new System.Drawing.Size(562, 357);
            this.dgvLatestUse.TabIndex = 0;
            this.dgvLatestUse.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvLatestUse_CellMouseClick);
            // 
            // toolImg
            // 
            this.toolImg.HeaderText = "";
            this.toolImg.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.toolImg.Name = "toolImg";
            this.toolImg.ReadOnly = true;
            this.toolImg.Width = 60;
            // 
            // toolName
            // 
            this.toolName.HeaderText = "工具名称";
            this.toolName.Name = "toolName";
            this.toolName.ReadOnly = true;
            // 
            // toolSummary
            // 
            this.toolSummary.HeaderText = "摘要";
            this.toolSummary.Name = "toolSummary";
            this.toolSummary.ReadOnly = true;
            this.toolSummary.Width = 245;
            // 
            // toolOpe
            // 
            this.toolOpe.HeaderText = "";
            this.toolOpe.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.toolOpe.Name = "toolOpe";
            this.toolOpe.ReadOnly = true;
            this.toolOpe.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.toolOpe.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.toolOpe.Width = 110;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "工具名称";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "摘要";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 255;
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.HeaderText = "";
            this.dataGridViewLinkColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            this.dataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "工具名称";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "摘要";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 255;
            // 
            // dataGridViewLinkColumn2
            // 
            this.dataGridViewLinkColumn2.HeaderText = "";
            this.dataGridViewLinkColumn2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.dataGridViewLinkColumn2.Name = "dataGridViewLinkColumn2";
            this.dataGridViewLinkColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // OftenToolsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 400);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(588, 428);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(588, 428);
            this.Name = "OftenToolsView";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 2, 2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置常用工具";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageAllTool.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtKeys.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllTool)).EndInit();
            this.tabPageLatestUse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLatestUse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageLatestUse;
        private DevExpress.XtraTab.XtraTabPage tabPageAllTool;
        private System.Windows.Forms.DataGridView dgvLatestUse;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvAllTool;
        private DevExpress.XtraEditors.TextEdit txtKeys;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn2;
        private System.Windows.Forms.DataGridViewImageColumn toolImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn toolName;
        private System.Windows.Forms.DataGridViewTextBoxColumn toolSummary;
        private System.Windows.Forms.DataGridViewLinkColumn toolOpe;
        private System.Windows.Forms.DataGridViewImageColumn allToolImg;
        private System.Windows.Forms.DataGridViewTextBoxColumn allToolName;
        private System.Windows.Forms.DataGridViewTextBoxColumn allToolSummary;
        private System.Windows.Forms.DataGridViewLinkColumn allToolOpe;
    }
}
