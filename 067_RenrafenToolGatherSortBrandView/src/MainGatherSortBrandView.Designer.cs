namespace Renrafen.Tool.GatherSortBrand.View
{
    partial class MainGatherSortBrandView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblSearch = new System.Windows.Forms.Label();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.lblSepChar = new System.Windows.Forms.Label();
            this.txtSepChar = new DevExpress.XtraEditors.TextEdit();
            this.btnGather = new DevExpress.XtraEditors.SimpleButton();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.chkLstSort = new System.Windows.Forms.CheckedListBox();
            this.lvBrand = new System.Windows.Forms.ListView();
            this.colSort = new System.Windows.Forms.ColumnHeader();
            this.colBrand = new System.Windows.Forms.ColumnHeader();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.SuspendLayout();
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(12, 17);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "类目名称：";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(80, 14);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(180, 21);
            this.txtSearch.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(270, 13);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.Text = "查找类目";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblSepChar
            // 
            this.lblSepChar.AutoSize = true;
            this.lblSepChar.Location = new System.Drawing.Point(370, 17);
            this.lblSepChar.Name = "lblSepChar";
            this.lblSepChar.TabIndex = 3;
            this.lblSepChar.Text = "品牌词分隔符：";
            // 
            // txtSepChar
            // 
            this.txtSepChar.Location = new System.Drawing.Point(460, 14);
            this.txtSepChar.Name = "txtSepChar";
            this.txtSepChar.Size = new System.Drawing.Size(30, 21);
            this.txtSepChar.TabIndex = 4;
            this.txtSepChar.Text = ",";
            // 
            // btnGather
            // 
            this.btnGather.Location = new System.Drawing.Point(510, 13);
            this.btnGather.Name = "btnGather";
            this.btnGather.Size = new System.Drawing.Size(90, 23);
            this.btnGather.TabIndex = 5;
            this.btnGather.Text = "开始挖掘";
            this.btnGather.Click += new System.EventHandler(this.btnGather_Click);
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Checked = true;
            this.chkAll.Location = new System.Drawing.Point(12, 48);
            this.chkAll.Name = "chkAll";
            this.chkAll.TabIndex = 6;
            this.chkAll.Text = "全选";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.chkAll_CheckedChanged);
            // 
            // chkLstSort
            // 
            this.chkLstSort.CheckOnClick = true;
            this.chkLstSort.Location = new System.Drawing.Point(12, 72);
            this.chkLstSort.Name = "chkLstSort";
            this.chkLstSort.Size = new System.Drawing.Size(330, 420);
            this.chkLstSort.TabIndex = 7;
            // 
            // lvBrand
            // 
            this.lvBrand.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colSort, this.colBrand });
            this.lvBrand.FullRowSelect = true;
            this.lvBrand.Location = new System.Drawing.Point(360, 72);
            this.lvBrand.Name = "lvBrand";
            this.lvBrand.Size = new System.Drawing.Size(590, 420);
            this.lvBrand.TabIndex = 8;
            this.lvBrand.View = System.Windows.Forms.View.Details;
            // 
            // colSort
            // 
            this.colSort.Text = "类目";
            this.colSort.Width = 180;
            // 
            // colBrand
            // 
            this.colBrand.Text = "品牌词";
            this.colBrand.Width = 400;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(360, 500);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(90, 23);
            this.btnClear.TabIndex = 9;
            this.btnClear.Text = "清空品牌词";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Location = new System.Drawing.Point(12, 530);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(938, 62);
            this.renrafenProgressBar.TabIndex = 10;
            this.renrafenProgressBar.Visible = false;
            // 
            // MainGatherSortBrandView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.renrafenProgressBar);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lvBrand);
            this.Controls.Add(this.chkLstSort);
            this.Controls.Add(this.chkAll);
            this.Controls.Add(this.btnGather);
            this.Controls.Add(this.txtSepChar);
            this.Controls.Add(this.lblSepChar);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.lblSearch);
            this.Name = "MainGatherSortBrandView";
            this.Size = new System.Drawing.Size(965, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSearch;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Label lblSepChar;
        private DevExpress.XtraEditors.TextEdit txtSepChar;
        private DevExpress.XtraEditors.SimpleButton btnGather;
        private System.Windows.Forms.CheckBox chkAll;
        private System.Windows.Forms.CheckedListBox chkLstSort;
        private System.Windows.Forms.ListView lvBrand;
        private System.Windows.Forms.ColumnHeader colSort;
        private System.Windows.Forms.ColumnHeader colBrand;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
    }
}
