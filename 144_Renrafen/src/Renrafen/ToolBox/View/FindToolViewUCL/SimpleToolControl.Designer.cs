namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class SimpleToolControl
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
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
            this.pic = new DevExpress.XtraEditors.PictureEdit();
            this.lbl = new DevExpress.XtraEditors.LabelControl();
            this.picHot = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHot)).BeginInit();
            this.SuspendLayout();
            // 
            // pic
            // 
            this.pic.Location = new System.Drawing.Point(1, 2);
            this.pic.Name = "pic";
            this.pic.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pic.Properties.Appearance.Options.UseBackColor = true;
            this.pic.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pic.Properties.ShowMenu = false;
            this.pic.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pic.Size = new System.Drawing.Size(16, 16);
            this.pic.TabIndex = 0;
            this.pic.Click += new System.EventHandler(this.pic_Click);
            // 
            // lbl
            // 
            this.lbl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lbl.Appearance.Options.UseBackColor = true;
            this.lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl.Location = new System.Drawing.Point(22, 3);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(48, 14);
            this.lbl.TabIndex = 1;
            this.lbl.Text = "工具名称";
            this.lbl.Click += new System.EventHandler(this.lbl_Click);
            // 
            // picHot
            // 
            this.picHot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picHot.Image = Renrafen.ToolBox.Business.Properties.Resources.lv1;
            this.picHot.Location = new System.Drawing.Point(164, 0);
            this.picHot.Name = "picHot";
            this.picHot.Size = new System.Drawing.Size(35, 20);
            this.picHot.TabIndex = 2;
            this.picHot.TabStop = false;
            // 
            // SimpleToolControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.picHot);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.pic);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "SimpleToolControl";
            this.Size = new System.Drawing.Size(202, 21);
            this.Click += new System.EventHandler(this.SimpleToolControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this.pic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pic;
        private DevExpress.XtraEditors.LabelControl lbl;
        private System.Windows.Forms.PictureBox picHot;
    }
}
