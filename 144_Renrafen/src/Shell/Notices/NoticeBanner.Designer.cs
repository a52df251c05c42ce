namespace Shell.Notices
{
    partial class NoticeBanner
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
            this.contentLabel = new DevExpress.XtraEditors.LabelControl();
            this.imageStrip = new ImageDisplay.ImageStrip();
            this.keywordLink = new System.Windows.Forms.LinkLabel();
            this.hintLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.contentLabel.Appearance.ForeColor = System.Drawing.Color.DimGray;
            this.contentLabel.Appearance.Options.UseForeColor = true;
            this.contentLabel.AutoEllipsis = true;
            this.contentLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.contentLabel.Location = new System.Drawing.Point(3, 19);
            this.contentLabel.Name = "label2";
            this.contentLabel.Size = new System.Drawing.Size(72, 14);
            this.contentLabel.TabIndex = 4;
            this.contentLabel.Text = "回复内容:";
            // 
            // SQD5J7vL9
            // 
            this.imageStrip.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imageStrip.Appearance.Options.UseBackColor = true;
            this.imageStrip.Location = new System.Drawing.Point(62, 3);
            this.imageStrip.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.imageStrip.LookAndFeel.UseDefaultLookAndFeel = false;
            this.imageStrip.Name = "SQD5J7vL9";
            this.imageStrip.Size = new System.Drawing.Size(1, 16);
            this.imageStrip.TabIndex = 5;
            // 
            // linkLabel1
            // 
            this.keywordLink.AutoSize = true;
            this.keywordLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.keywordLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.keywordLink.Location = new System.Drawing.Point(0, 1);
            this.keywordLink.Name = "linkLabel1";
            this.keywordLink.Size = new System.Drawing.Size(55, 14);
            this.keywordLink.TabIndex = 7;
            this.keywordLink.TabStop = true;
            this.keywordLink.Text = "关键词:";
            this.keywordLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.keywordLink_LinkClicked);
            // 
            // label3
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.ForeColor = System.Drawing.Color.Red;
            this.hintLabel.Location = new System.Drawing.Point(157, 7);
            this.hintLabel.Name = "label3";
            this.hintLabel.Size = new System.Drawing.Size(0, 14);
            this.hintLabel.TabIndex = 8;
            // 
            // ctl聊天对话基本设置
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.keywordLink);
            this.Controls.Add(this.imageStrip);
            this.Controls.Add(this.contentLabel);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ctl聊天对话基本设置";
            this.Size = new System.Drawing.Size(457, 39);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl contentLabel;
        private ImageDisplay.ImageStrip imageStrip;
        private System.Windows.Forms.LinkLabel keywordLink;
        private System.Windows.Forms.Label hintLabel;
    }
}
