namespace Renrafen.Tool.SnatchPicture.View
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnReplacePic = new DevExpress.XtraEditors.SimpleButton();
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.picBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.CheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReplacePic
            // 
            this.btnReplacePic.Location = new System.Drawing.Point(46, 243);
            this.btnReplacePic.Name = "btnReplacePic";
            this.btnReplacePic.Size = new System.Drawing.Size(75, 23);
            this.btnReplacePic.TabIndex = 35;
            this.btnReplacePic.Text = "替换";
            this.btnReplacePic.Click += new System.EventHandler(this.btnReplacePic_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(122, 243);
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
            this.picBox.Size = new System.Drawing.Size(234, 239);
            this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox.TabIndex = 18;
            this.picBox.TabStop = false;
            this.picBox.DoubleClick += new System.EventHandler(this.picBox_DoubleClick);
            this.picBox.Click += new System.EventHandler(this.picBox_Click);
            this.picBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picBox_MouseClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblHeight);
            this.panel1.Controls.Add(this.lblX);
            this.panel1.Controls.Add(this.lblWidth);
            this.panel1.Location = new System.Drawing.Point(2, 207);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 32);
            this.panel1.TabIndex = 36;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.BackColor = System.Drawing.Color.Transparent;
            this.lblHeight.Font = new System.Drawing.Font("楷体", 10F);
            this.lblHeight.ForeColor = System.Drawing.Color.White;
            this.lblHeight.Location = new System.Drawing.Point(141, 9);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(42, 14);
            this.lblHeight.TabIndex = 2;
            this.lblHeight.Text = "12345";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.BackColor = System.Drawing.Color.Transparent;
            this.lblX.Font = new System.Drawing.Font("楷体", 10F);
            this.lblX.ForeColor = System.Drawing.Color.White;
            this.lblX.Location = new System.Drawing.Point(116, 8);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(14, 14);
            this.lblX.TabIndex = 1;
            this.lblX.Text = "x";
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.BackColor = System.Drawing.Color.Transparent;
            this.lblWidth.Font = new System.Drawing.Font("楷体", 10F);
            this.lblWidth.ForeColor = System.Drawing.Color.White;
            this.lblWidth.Location = new System.Drawing.Point(62, 9);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(42, 14);
            this.lblWidth.TabIndex = 0;
            this.lblWidth.Text = "12345";
            // 
            // CheckBox
            // 
            this.CheckBox.AutoSize = true;
            this.CheckBox.BackColor = System.Drawing.Color.Transparent;
            this.CheckBox.Location = new System.Drawing.Point(1, 2);
            this.CheckBox.Name = "CheckBox";
            this.CheckBox.Size = new System.Drawing.Size(15, 14);
            this.CheckBox.TabIndex = 37;
            this.CheckBox.UseVisualStyleBackColor = false;
            this.CheckBox.Click += new System.EventHandler(this.CheckBox_Click);
            this.CheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // PictureBoxAndDel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.CheckBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnReplacePic);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.picBox);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PictureBoxAndDel";
            this.Size = new System.Drawing.Size(239, 270);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picBox;
        private DevExpress.XtraEditors.SimpleButton btnReplacePic;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.Label lblX;
        public System.Windows.Forms.CheckBox CheckBox;
       
    }
}
