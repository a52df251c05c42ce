namespace Renrafen.Tool.SnatchPicture.View
{
    partial class ConditionsSettingView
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ckbPng = new System.Windows.Forms.CheckBox();
            this.ckbBmp = new System.Windows.Forms.CheckBox();
            this.ckbJpeg = new System.Windows.Forms.CheckBox();
            this.ckbGif = new System.Windows.Forms.CheckBox();
            this.lblPicType = new System.Windows.Forms.Label();
            this.ckbJpg = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbPcPic = new System.Windows.Forms.CheckBox();
            this.ckbTagsPic = new System.Windows.Forms.CheckBox();
            this.ckbMobilePic = new System.Windows.Forms.CheckBox();
            this.ckbSellPic = new System.Windows.Forms.CheckBox();
            this.ckbMainPic = new System.Windows.Forms.CheckBox();
            this.btnLast = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.lklPicNape = new System.Windows.Forms.LinkLabel();
            this.lklPicLayout = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit2.TabIndex = 1;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(965, 1);
            this.pictureEdit1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnLast);
            this.splitContainer2.Panel2.Controls.Add(this.btnNext);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit1);
            this.splitContainer2.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new System.Drawing.Size(965, 529);
            this.splitContainer2.SplitterDistance = 475;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(965, 475);
            this.panel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox2.Controls.Add(this.lklPicLayout);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.ckbPng);
            this.groupBox2.Controls.Add(this.ckbBmp);
            this.groupBox2.Controls.Add(this.ckbJpeg);
            this.groupBox2.Controls.Add(this.ckbGif);
            this.groupBox2.Controls.Add(this.lblPicType);
            this.groupBox2.Controls.Add(this.ckbJpg);
            this.groupBox2.Location = new System.Drawing.Point(155, 231);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(621, 134);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "下载条件";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(22, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(175, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "说明：仅下载已勾选格式的图片";
            // 
            // ckbPng
            // 
            this.ckbPng.AutoSize = true;
            this.ckbPng.Checked = true;
            this.ckbPng.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPng.Location = new System.Drawing.Point(277, 64);
            this.ckbPng.Name = "ckbPng";
            this.ckbPng.Size = new System.Drawing.Size(51, 18);
            this.ckbPng.TabIndex = 12;
            this.ckbPng.Text = ".png";
            this.ckbPng.UseVisualStyleBackColor = true;
            // 
            // ckbBmp
            // 
            this.ckbBmp.AutoSize = true;
            this.ckbBmp.Checked = true;
            this.ckbBmp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbBmp.Location = new System.Drawing.Point(421, 64);
            this.ckbBmp.Name = "ckbBmp";
            this.ckbBmp.Size = new System.Drawing.Size(54, 18);
            this.ckbBmp.TabIndex = 11;
            this.ckbBmp.Text = ".bmp";
            this.ckbBmp.UseVisualStyleBackColor = true;
            // 
            // ckbJpeg
            // 
            this.ckbJpeg.AutoSize = true;
            this.ckbJpeg.Checked = true;
            this.ckbJpeg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbJpeg.Location = new System.Drawing.Point(206, 64);
            this.ckbJpeg.Name = "ckbJpeg";
            this.ckbJpeg.Size = new System.Drawing.Size(54, 18);
            this.ckbJpeg.TabIndex = 10;
            this.ckbJpeg.Text = ".jpeg";
            this.ckbJpeg.UseVisualStyleBackColor = true;
            // 
            // ckbGif
            // 
            this.ckbGif.AutoSize = true;
            this.ckbGif.Checked = true;
            this.ckbGif.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbGif.Location = new System.Drawing.Point(349, 64);
            this.ckbGif.Name = "ckbGif";
            this.ckbGif.Size = new System.Drawing.Size(43, 18);
            this.ckbGif.TabIndex = 9;
            this.ckbGif.Text = ".gif";
            this.ckbGif.UseVisualStyleBackColor = true;
            // 
            // lblPicType
            // 
            this.lblPicType.AutoSize = true;
            this.lblPicType.Location = new System.Drawing.Point(22, 64);
            this.lblPicType.Name = "lblPicType";
            this.lblPicType.Size = new System.Drawing.Size(55, 14);
            this.lblPicType.TabIndex = 7;
            this.lblPicType.Text = "图片格式";
            // 
            // ckbJpg
            // 
            this.ckbJpg.AutoSize = true;
            this.ckbJpg.Checked = true;
            this.ckbJpg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbJpg.Location = new System.Drawing.Point(135, 64);
            this.ckbJpg.Name = "ckbJpg";
            this.ckbJpg.Size = new System.Drawing.Size(47, 18);
            this.ckbJpg.TabIndex = 5;
            this.ckbJpg.Text = ".jpg";
            this.ckbJpg.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.groupBox1.Controls.Add(this.lklPicNape);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ckbPcPic);
            this.groupBox1.Controls.Add(this.ckbTagsPic);
            this.groupBox1.Controls.Add(this.ckbMobilePic);
            this.groupBox1.Controls.Add(this.ckbSellPic);
            this.groupBox1.Controls.Add(this.ckbMainPic);
            this.groupBox1.Location = new System.Drawing.Point(155, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(621, 135);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "抓取选项";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(22, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 14);
            this.label3.TabIndex = 9;
            this.label3.Text = "说明：仅下载已勾选范围的图片";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(22, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "图片范围";
            // 
            // ckbPcPic
            // 
            this.ckbPcPic.AutoSize = true;
            this.ckbPcPic.Checked = true;
            this.ckbPcPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbPcPic.Location = new System.Drawing.Point(227, 57);
            this.ckbPcPic.Name = "ckbPcPic";
            this.ckbPcPic.Size = new System.Drawing.Size(86, 18);
            this.ckbPcPic.TabIndex = 4;
            this.ckbPcPic.Text = "抓取描述图";
            this.ckbPcPic.UseVisualStyleBackColor = true;
            // 
            // ckbTagsPic
            // 
            this.ckbTagsPic.AutoSize = true;
            this.ckbTagsPic.Location = new System.Drawing.Point(447, 96);
            this.ckbTagsPic.Name = "ckbTagsPic";
            this.ckbTagsPic.Size = new System.Drawing.Size(168, 18);
            this.ckbTagsPic.TabIndex = 3;
            this.ckbTagsPic.Text = "抓取吊牌图(仅适用于淘宝)";
            this.ckbTagsPic.UseVisualStyleBackColor = true;
            this.ckbTagsPic.Visible = false;
            // 
            // ckbMobilePic
            // 
            this.ckbMobilePic.AutoSize = true;
            this.ckbMobilePic.Checked = true;
            this.ckbMobilePic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbMobilePic.Location = new System.Drawing.Point(338, 57);
            this.ckbMobilePic.Name = "ckbMobilePic";
            this.ckbMobilePic.Size = new System.Drawing.Size(86, 18);
            this.ckbMobilePic.TabIndex = 2;
            this.ckbMobilePic.Text = "抓取手机图";
            this.ckbMobilePic.UseVisualStyleBackColor = true;
            // 
            // ckbSellPic
            // 
            this.ckbSellPic.AutoSize = true;
            this.ckbSellPic.Checked = true;
            this.ckbSellPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbSellPic.Location = new System.Drawing.Point(447, 57);
            this.ckbSellPic.Name = "ckbSellPic";
            this.ckbSellPic.Size = new System.Drawing.Size(86, 18);
            this.ckbSellPic.TabIndex = 1;
            this.ckbSellPic.Text = "抓取颜色图";
            this.ckbSellPic.UseVisualStyleBackColor = true;
            // 
            // ckbMainPic
            // 
            this.ckbMainPic.AutoSize = true;
            this.ckbMainPic.Checked = true;
            this.ckbMainPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbMainPic.Location = new System.Drawing.Point(135, 57);
            this.ckbMainPic.Name = "ckbMainPic";
            this.ckbMainPic.Size = new System.Drawing.Size(74, 18);
            this.ckbMainPic.TabIndex = 0;
            this.ckbMainPic.Text = "抓取主图";
            this.ckbMainPic.UseVisualStyleBackColor = true;
            // 
            // btnLast
            // 
            this.btnLast.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLast.Location = new System.Drawing.Point(380, 12);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(75, 23);
            this.btnLast.TabIndex = 3;
            this.btnLast.Text = "上一步";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNext.Location = new System.Drawing.Point(498, 12);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "下一步";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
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
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit2);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Panel1MinSize = 40;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(965, 573);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Location = new System.Drawing.Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "共5步，当前第2步，设置抓取条件";
            // 
            // lklPicNape
            // 
            this.lklPicNape.AutoSize = true;
            this.lklPicNape.Location = new System.Drawing.Point(86, 58);
            this.lklPicNape.Name = "lklPicNape";
            this.lklPicNape.Size = new System.Drawing.Size(31, 14);
            this.lklPicNape.TabIndex = 10;
            this.lklPicNape.TabStop = true;
            this.lklPicNape.Text = "全选";
            this.lklPicNape.Click += new System.EventHandler(this.lklPicNape_Click);
            // 
            // lklPicLayout
            // 
            this.lklPicLayout.AutoSize = true;
            this.lklPicLayout.Location = new System.Drawing.Point(86, 64);
            this.lklPicLayout.Name = "lklPicLayout";
            this.lklPicLayout.Size = new System.Drawing.Size(31, 14);
            this.lklPicLayout.TabIndex = 14;
            this.lklPicLayout.TabStop = true;
            this.lklPicLayout.Text = "全选";
            this.lklPicLayout.Click += new System.EventHandler(this.lklPicLayout_Click);
            // 
            // ConditionsSettingView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ConditionsSettingView";
            this.Size = new System.Drawing.Size(965, 573);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.SimpleButton btnLast;
        private DevExpress.XtraEditors.LabelControl label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblPicType;
        private System.Windows.Forms.CheckBox ckbJpg;
        private System.Windows.Forms.CheckBox ckbPcPic;
        private System.Windows.Forms.CheckBox ckbTagsPic;
        private System.Windows.Forms.CheckBox ckbMobilePic;
        private System.Windows.Forms.CheckBox ckbSellPic;
        private System.Windows.Forms.CheckBox ckbMainPic;
        private System.Windows.Forms.CheckBox ckbPng;
        private System.Windows.Forms.CheckBox ckbBmp;
        private System.Windows.Forms.CheckBox ckbJpeg;
        private System.Windows.Forms.CheckBox ckbGif;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lklPicLayout;
        private System.Windows.Forms.LinkLabel lklPicNape;
    }
}
