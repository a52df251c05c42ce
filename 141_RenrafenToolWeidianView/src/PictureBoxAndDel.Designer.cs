namespace Renrafen.Tool.Weidian.View
{
    partial class PictureBoxAndDel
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.btnReplacePic = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPicDesc = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPicDesc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnReplacePic
            // 
            this.btnReplacePic.Location = new System.Drawing.Point(1, 130);
            this.btnReplacePic.Name = "btnReplacePic";
            this.btnReplacePic.Size = new System.Drawing.Size(75, 23);
            this.btnReplacePic.TabIndex = 35;
            this.btnReplacePic.Text = "替换";
            this.btnReplacePic.Click += new System.EventHandler(this.btnReplacePic_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(77, 130);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 34;
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // picBox
            // 
            this.picBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.picBox.Location = new System.Drawing.Point(2, 1);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(150, 121);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox.TabIndex = 18;
            this.picBox.TabStop = false;
            this.picBox.DoubleClick += new System.EventHandler(this.picBox_DoubleClick);
            this.picBox.Click += new System.EventHandler(this.picBox_Click);
            this.picBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 90);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(149, 30);
            this.panel1.TabIndex = 36;
            // 
            // txtPicDesc
            // 
            this.txtPicDesc.Location = new System.Drawing.Point(2, 130);
            this.txtPicDesc.Name = "txtPicDesc";
            this.txtPicDesc.Properties.NullText = "在此输入图片描述";
            this.txtPicDesc.Size = new System.Drawing.Size(149, 21);
            this.txtPicDesc.TabIndex = 38;
            this.txtPicDesc.Visible = false;
            this.txtPicDesc.EditValueChanged += new System.EventHandler(this.txtPicDesc_EditValueChanged);
            this.txtPicDesc.Leave += new System.EventHandler(this.txtPicDesc_Leave);
            // 
            // PictureBoxAndDel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReplacePic);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.picBox);
            this.Controls.Add(this.txtPicDesc);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PictureBoxAndDel";
            this.Size = new System.Drawing.Size(154, 158);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPicDesc.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picBox;
        private DevExpress.XtraEditors.SimpleButton btnReplacePic;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.TextEdit txtPicDesc;
    }
}
