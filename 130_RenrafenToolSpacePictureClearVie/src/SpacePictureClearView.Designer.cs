namespace Renrafen.Tool.SpacePictureClear.View
{
    partial class SpacePictureClearView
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
            this.lblShop = new System.Windows.Forms.Label();
            this.btnToggleShop = new DevExpress.XtraEditors.SimpleButton();
            this.lblHistory = new System.Windows.Forms.Label();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.lblCount = new System.Windows.Forms.Label();
            this.lvPicture = new System.Windows.Forms.ListView();
            this.colId = new System.Windows.Forms.ColumnHeader();
            this.colTitle = new System.Windows.Forms.ColumnHeader();
            this.colCategory = new System.Windows.Forms.ColumnHeader();
            this.colPath = new System.Windows.Forms.ColumnHeader();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblShop
            // 
            this.lblShop.AutoSize = true;
            this.lblShop.Location = new System.Drawing.Point(12, 17);
            this.lblShop.Name = "lblShop";
            this.lblShop.TabIndex = 0;
            // 
            // btnToggleShop
            // 
            this.btnToggleShop.Location = new System.Drawing.Point(360, 13);
            this.btnToggleShop.Name = "btnToggleShop";
            this.btnToggleShop.Size = new System.Drawing.Size(75, 23);
            this.btnToggleShop.TabIndex = 1;
            this.btnToggleShop.Text = "切换店铺";
            this.btnToggleShop.Click += new System.EventHandler(this.btnToggleShop_Click);
            // 
            // lblHistory
            // 
            this.lblHistory.AutoSize = true;
            this.lblHistory.Location = new System.Drawing.Point(12, 45);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.TabIndex = 2;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(12, 68);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(120, 23);
            this.btnFind.TabIndex = 3;
            this.btnFind.Text = "查找未使用的图片";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(150, 73);
            this.lblCount.Name = "lblCount";
            this.lblCount.TabIndex = 4;
            // 
            // lvPicture
            // 
            this.lvPicture.CheckBoxes = true;
            this.lvPicture.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colId, this.colTitle, this.colCategory, this.colPath });
            this.lvPicture.FullRowSelect = true;
            this.lvPicture.Location = new System.Drawing.Point(12, 100);
            this.lvPicture.Name = "lvPicture";
            this.lvPicture.Size = new System.Drawing.Size(938, 420);
            this.lvPicture.TabIndex = 5;
            this.lvPicture.View = System.Windows.Forms.View.Details;
            // 
            // colId
            // 
            this.colId.Text = "图片ID";
            this.colId.Width = 100;
            // 
            // colTitle
            // 
            this.colTitle.Text = "图片名称";
            this.colTitle.Width = 200;
            // 
            // colCategory
            // 
            this.colCategory.Text = "图片分类";
            this.colCategory.Width = 150;
            // 
            // colPath
            // 
            this.colPath.Text = "图片地址";
            this.colPath.Width = 460;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(12, 530);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(120, 23);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "清理勾选的图片";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // SpacePictureClearView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lvPicture);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblHistory);
            this.Controls.Add(this.btnToggleShop);
            this.Controls.Add(this.lblShop);
            this.Name = "SpacePictureClearView";
            this.Size = new System.Drawing.Size(965, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblShop;
        private DevExpress.XtraEditors.SimpleButton btnToggleShop;
        private System.Windows.Forms.Label lblHistory;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.ListView lvPicture;
        private System.Windows.Forms.ColumnHeader colId;
        private System.Windows.Forms.ColumnHeader colTitle;
        private System.Windows.Forms.ColumnHeader colCategory;
        private System.Windows.Forms.ColumnHeader colPath;
        private DevExpress.XtraEditors.SimpleButton btnClear;
    }
}
