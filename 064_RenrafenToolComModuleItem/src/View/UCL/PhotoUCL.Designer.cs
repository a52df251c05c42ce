namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    internal partial class PhotoUCL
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

        private void InitializeComponent()
        {
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.flpImg = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLargePhoto = new DevExpress.XtraEditors.SimpleButton();
            this.picImg = new System.Windows.Forms.PictureBox();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicWatermark = new DevExpress.XtraEditors.SimpleButton();
            this.btnPicOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenFolder = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.Location = new System.Drawing.Point(152, 61);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(43, 25);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "替换";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // flpImg
            // 
            this.flpImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flpImg.Location = new System.Drawing.Point(3, 166);
            this.flpImg.Name = "flpImg";
            this.flpImg.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flpImg.Size = new System.Drawing.Size(118, 20);
            this.flpImg.TabIndex = 10;
            // 
            // btnLargePhoto
            // 
            this.btnLargePhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLargePhoto.Location = new System.Drawing.Point(151, 121);
            this.btnLargePhoto.Name = "btnLargePhoto";
            this.btnLargePhoto.Size = new System.Drawing.Size(43, 25);
            this.btnLargePhoto.TabIndex = 9;
            this.btnLargePhoto.Text = "查看";
            this.btnLargePhoto.Click += new System.EventHandler(this.btnLargePhoto_Click);
            // 
            // picImg
            // 
            this.picImg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picImg.Location = new System.Drawing.Point(3, 5);
            this.picImg.Name = "picImg";
            this.picImg.Size = new System.Drawing.Size(145, 156);
            this.picImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picImg.TabIndex = 8;
            this.picImg.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.Location = new System.Drawing.Point(153, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(42, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "新增";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Location = new System.Drawing.Point(152, 31);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(43, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPicWatermark
            // 
            this.btnPicWatermark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicWatermark.Location = new System.Drawing.Point(151, 163);
            this.btnPicWatermark.Name = "btnPicWatermark";
            this.btnPicWatermark.Size = new System.Drawing.Size(43, 23);
            this.btnPicWatermark.TabIndex = 12;
            this.btnPicWatermark.Text = "水印";
            this.btnPicWatermark.Visible = false;
            this.btnPicWatermark.Click += new System.EventHandler(this.btnPicWatermark_Click);
            // 
            // btnPicOrder
            // 
            this.btnPicOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPicOrder.Location = new System.Drawing.Point(151, 92);
            this.btnPicOrder.Name = "btnPicOrder";
            this.btnPicOrder.Size = new System.Drawing.Size(43, 23);
            this.btnPicOrder.TabIndex = 13;
            this.btnPicOrder.Text = "顺序";
            this.btnPicOrder.Click += new System.EventHandler(this.btnPicOrder_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFolder.Location = new System.Drawing.Point(99, 152);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(95, 23);
            this.btnOpenFolder.TabIndex = 14;
            this.btnOpenFolder.Text = "打开主图文件夹";
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // PhotoUCL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.btnPicOrder);
            this.Controls.Add(this.btnPicWatermark);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.flpImg);
            this.Controls.Add(this.btnLargePhoto);
            this.Controls.Add(this.picImg);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Name = "PhotoUCL";
            this.Size = new System.Drawing.Size(197, 190);
            ((System.ComponentModel.ISupportInitialize)(this.picImg)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private System.Windows.Forms.FlowLayoutPanel flpImg;
        private DevExpress.XtraEditors.SimpleButton btnLargePhoto;
        private System.Windows.Forms.PictureBox picImg;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnPicWatermark;
        private DevExpress.XtraEditors.SimpleButton btnPicOrder;
        private DevExpress.XtraEditors.SimpleButton btnOpenFolder;
    }
}
