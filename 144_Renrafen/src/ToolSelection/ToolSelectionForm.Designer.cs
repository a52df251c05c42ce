namespace ToolSelection
{
    partial class ToolSelectionForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolSelectionForm));
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage_add = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.SearchT = new DevExpress.XtraEditors.TextEdit();
            this.KeyGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Skey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ikey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectType = new System.Windows.Forms.DataGridViewLinkColumn();
            this.tabPage_edit = new DevExpress.XtraTab.XtraTabPage();
            this.KeyGridView1 = new System.Windows.Forms.DataGridView();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.removeImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.Prow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.v1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ishd = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.hj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn2 = new System.Windows.Forms.DataGridViewLinkColumn();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_add.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SearchT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyGridView)).BeginInit();
            this.tabPage_edit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPage_add;
            this.tabControl1.Size = new System.Drawing.Size(577, 395);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage_edit,
            this.tabPage_add});
            // 
            // tabPage_add
            // 
            this.tabPage_add.Controls.Add(this.splitContainer1);
            this.tabPage_add.Name = "tabPage_add";
            this.tabPage_add.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_add.Size = new System.Drawing.Size(568, 363);
            this.tabPage_add.Text = "编辑关键词";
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
            this.splitContainer1.Panel1.Controls.Add(this.SearchT);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.KeyGridView);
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
            // SearchT
            // 
            this.SearchT.Location = new System.Drawing.Point(3, 6);
            this.SearchT.Name = "SearchT";
            this.SearchT.Size = new System.Drawing.Size(196, 21);
            this.SearchT.TabIndex = 0;
            this.SearchT.TextChanged += new System.EventHandler(this.SearchT_TextChanged);
            // 
            // KeyGridView
            // 
            this.KeyGridView.AllowUserToAddRows = false;
            this.KeyGridView.AllowUserToDeleteRows = false;
            this.KeyGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.KeyGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KeyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.KeyGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn1,
            this.Skey,
            this.Ikey,
            this.SelectType});
            this.KeyGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KeyGridView.GridColor = System.Drawing.SystemColors.GrayText;
            this.KeyGridView.Location = new System.Drawing.Point(0, 0);
            this.KeyGridView.Name = "KeyGridView";
            this.KeyGridView.ReadOnly = true;
            this.KeyGridView.RowTemplate.Height = 23;
            this.KeyGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.KeyGridView.Size = new System.Drawing.Size(562, 318);
            this.KeyGridView.TabIndex = 1;
            this.KeyGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView1_CellMouseClick);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "img";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 60;
            // 
            // Skey
            // 
            this.Skey.HeaderText = "关键词";
            this.Skey.Name = "Skey";
            this.Skey.ReadOnly = true;
            // 
            // Ikey
            // 
            this.Ikey.HeaderText = "内容摘要";
            this.Ikey.Name = "Ikey";
            this.Ikey.ReadOnly = true;
            this.Ikey.Width = 245;
            // 
            // SelectType
            // 
            this.SelectType.HeaderText = "";
            this.SelectType.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.SelectType.Name = "SelectType";
            this.SelectType.ReadOnly = true;
            this.SelectType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SelectType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SelectType.Width = 110;
            // 
            // tabPage_edit
            // 
            this.tabPage_edit.Controls.Add(this.KeyGridView1);
            this.tabPage_edit.Name = "tabPage_edit";
            this.tabPage_edit.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_edit.Size = new System.Drawing.Size(568, 363);
            this.tabPage_edit.Text = "已选关键词";
            // 
            // KeyGridView1
            // 
            this.KeyGridView1.AllowUserToAddRows = false;
            this.KeyGridView1.AllowUserToDeleteRows = false;
            this.KeyGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.KeyGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.KeyGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.KeyGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn2,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewLinkColumn1});
            this.KeyGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.KeyGridView1.GridColor = System.Drawing.SystemColors.GrayText;
            this.KeyGridView1.Location = new System.Drawing.Point(3, 3);
            this.KeyGridView1.Name = "KeyGridView1";
            this.KeyGridView1.ReadOnly = true;
            this.KeyGridView1.RowTemplate.Height = 23;
            this.KeyGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.KeyGridView1.Size = new System.Drawing.Size(562, 357);
            this.KeyGridView1.TabIndex = 0;
            this.KeyGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView2_CellMouseClick);
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn2.Name = "img";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "关键词";
            this.dataGridViewTextBoxColumn1.Name = "Skey";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "内容摘要";
            this.dataGridViewTextBoxColumn2.Name = "Ikey";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 245;
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.HeaderText = "";
            this.dataGridViewLinkColumn1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.dataGridViewLinkColumn1.Name = "removeType";
            this.dataGridViewLinkColumn1.ReadOnly = true;
            this.dataGridViewLinkColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewLinkColumn1.Width = 110;
            // 
            // removeImage
            // 
            this.removeImage.HeaderText = "";
            this.removeImage.Name = "removeImage";
            this.removeImage.Width = 60;
            // 
            // Prow
            // 
            this.Prow.HeaderText = "关键词";
            this.Prow.Name = "Prow";
            // 
            // v1
            // 
            this.v1.HeaderText = "内容摘要";
            this.v1.Name = "v1";
            this.v1.Width = 255;
            // 
            // ishd
            // 
            this.ishd.HeaderText = "";
            // LinkBehavior not set: the column is in no grid, and Mono's setter needs the grid.
            this.ishd.Name = "ishd";
            this.ishd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ishd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.HeaderText = "";
            this.dataGridViewImageColumn3.Name = "img";
            this.dataGridViewImageColumn3.Width = 60;
            // 
            // hj
            // 
            this.hj.HeaderText = "关键词";
            this.hj.Name = "hj";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "内容摘要";
            this.dataGridViewTextBoxColumn4.Name = "hj2";
            this.dataGridViewTextBoxColumn4.Width = 255;
            // 
            // dataGridViewLinkColumn2
            // 
            this.dataGridViewLinkColumn2.HeaderText = "";
            // LinkBehavior not set: the column is in no grid, and Mono's setter needs the grid.
            this.dataGridViewLinkColumn2.Name = "remove";
            this.dataGridViewLinkColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewLinkColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // showKeyDialogForm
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
            this.Name = "showKeyDialogForm";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 2, 2);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择关键词";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_add.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SearchT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KeyGridView)).EndInit();
            this.tabPage_edit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.KeyGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPage_add;
        private DevExpress.XtraTab.XtraTabPage tabPage_edit;
        private System.Windows.Forms.DataGridView KeyGridView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.TextEdit SearchT;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Skey;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ikey;
        private System.Windows.Forms.DataGridViewLinkColumn SelectType;
        private System.Windows.Forms.DataGridView KeyGridView1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn hj;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewLinkColumn1;
        private System.Windows.Forms.DataGridViewImageColumn removeImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prow;
        private System.Windows.Forms.DataGridViewTextBoxColumn v1;
        private System.Windows.Forms.DataGridViewLinkColumn ishd;



    }
}
