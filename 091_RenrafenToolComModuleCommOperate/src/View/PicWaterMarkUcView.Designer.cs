namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class PicWaterMarkUcView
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.messageLable = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.label19 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ckbDownPic = new System.Windows.Forms.CheckBox();
            this.ckbWeibo = new System.Windows.Forms.CheckBox();
            this.plWater = new DevExpress.XtraEditors.PanelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkProtectPic = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chxFangBaoHu = new System.Windows.Forms.CheckBox();
            this.chkPicAddWater = new System.Windows.Forms.CheckBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.ckboxAddWaterToo = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdBtnAddText = new System.Windows.Forms.RadioButton();
            this.rdBtnAddPic = new System.Windows.Forms.RadioButton();
            this.plPic = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.label18 = new System.Windows.Forms.Label();
            this.cbCompressSize = new System.Windows.Forms.ComboBox();
            this.rdbtnNotCompress = new System.Windows.Forms.RadioButton();
            this.rdbtncompress = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.btnDeletePic = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.numPicTransparence = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectPic = new DevExpress.XtraEditors.SimpleButton();
            this.picboxWaterPic = new System.Windows.Forms.PictureBox();
            this.plText = new DevExpress.XtraEditors.PanelControl();
            this.colorSelector1 = new Renrafen.Tool.ComModule.TransDetail.View.ColorSelector();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.rdbtnrightdown = new System.Windows.Forms.RadioButton();
            this.rdbtnleftdown = new System.Windows.Forms.RadioButton();
            this.rdbtnmiddle = new System.Windows.Forms.RadioButton();
            this.rdbtnrightup = new System.Windows.Forms.RadioButton();
            this.rdbtmleftup = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.chkboxStrikeout = new System.Windows.Forms.CheckBox();
            this.chkboxUnderline = new System.Windows.Forms.CheckBox();
            this.chkboxItalic = new System.Windows.Forms.CheckBox();
            this.sbtnFont = new DevExpress.XtraEditors.SimpleButton();
            this.numFontTransparence = new System.Windows.Forms.NumericUpDown();
            this.plColor = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.chkboxBold = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.txtboxStr = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.plWeibo = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.lkGetToken = new System.Windows.Forms.LinkLabel();
            this.btnGetToken = new DevExpress.XtraEditors.SimpleButton();
            this.txtWeiboToken5 = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtWeiboUserName5 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken4 = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtWeiboUserName4 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken3 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtWeiboUserName3 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken2 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtWeiboUserName2 = new System.Windows.Forms.TextBox();
            this.txtWeiboToken1 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtWeiboUserName1 = new System.Windows.Forms.TextBox();
            this.chkIsUseSinaWeibo = new System.Windows.Forms.CheckBox();
            this.lkSignUpWeibo = new System.Windows.Forms.LinkLabel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lnkRestart = new System.Windows.Forms.LinkLabel();
            this.btnBeforeStep = new DevExpress.XtraEditors.SimpleButton();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plWater)).BeginInit();
            this.plWater.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plPic)).BeginInit();
            this.plPic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPicTransparence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxWaterPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plText)).BeginInit();
            this.plText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontTransparence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plWeibo)).BeginInit();
            this.plWeibo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.messageLable);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(879, 626);
            this.splitContainer1.SplitterDistance = 44;
            this.splitContainer1.TabIndex = 4;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 43);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(879, 1);
            this.pictureEdit1.TabIndex = 6;
            // 
            // messageLable
            // 
            this.messageLable.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.messageLable.Appearance.Options.UseFont = true;
            this.messageLable.Location = new System.Drawing.Point(23, 14);
            this.messageLable.Name = "messageLable";
            this.messageLable.Size = new System.Drawing.Size(184, 12);
            this.messageLable.TabIndex = 0;
            this.messageLable.Text = "共7步,当前第6步,处理描述图片";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.panelControl3);
            this.splitContainer2.Panel1.Controls.Add(this.plWater);
            this.splitContainer2.Panel1.Controls.Add(this.plWeibo);
            this.splitContainer2.Panel2.Controls.Add(this.lnkRestart);
            this.splitContainer2.Panel2.Controls.Add(this.btnBeforeStep);
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Size = new System.Drawing.Size(879, 578);
            this.splitContainer2.SplitterDistance = 528;
            this.splitContainer2.TabIndex = 0;
            // 
            // panelControl3
            // 
            this.panelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.label19);
            this.panelControl3.Controls.Add(this.pictureBox2);
            this.panelControl3.Controls.Add(this.ckbDownPic);
            this.panelControl3.Controls.Add(this.ckbWeibo);
            this.panelControl3.Location = new System.Drawing.Point(43, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(720, 45);
            this.panelControl3.TabIndex = 29;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Brown;
            this.label19.Location = new System.Drawing.Point(171, 3);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(281, 14);
            this.label19.TabIndex = 31;
            this.label19.Text = "(仅在制作代销数据包时推荐使用，其余情况不推荐)";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Renrafen.Tool.ComModule.CommOperate.Properties.Resources._new;
            this.pictureBox2.Location = new System.Drawing.Point(564, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 15);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 23;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // ckbDownPic
            // 
            this.ckbDownPic.AutoSize = true;
            this.ckbDownPic.Location = new System.Drawing.Point(4, 24);
            this.ckbDownPic.Name = "ckbDownPic";
            this.ckbDownPic.Size = new System.Drawing.Size(264, 18);
            this.ckbDownPic.TabIndex = 30;
            this.ckbDownPic.Text = "处理描述图片(专业版可用，可进行添加水印)";
            this.ckbDownPic.UseVisualStyleBackColor = true;
            this.ckbDownPic.CheckedChanged += new System.EventHandler(this.ckbDownPic_CheckedChanged);
            // 
            // ckbWeibo
            // 
            this.ckbWeibo.AutoSize = true;
            this.ckbWeibo.Location = new System.Drawing.Point(4, 2);
            this.ckbWeibo.Name = "ckbWeibo";
            this.ckbWeibo.Size = new System.Drawing.Size(170, 18);
            this.ckbWeibo.TabIndex = 29;
            this.ckbWeibo.Text = "使用新浪微博转义描述图片";
            this.ckbWeibo.UseVisualStyleBackColor = true;
            this.ckbWeibo.Click += new System.EventHandler(this.ckbWeibo_Click);
            this.ckbWeibo.CheckedChanged += new System.EventHandler(this.ckbWeibo_CheckedChanged);
            // 
            // plWater
            // 
            this.plWater.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.plWater.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.plWater.Controls.Add(this.panelControl1);
            this.plWater.Controls.Add(this.panelControl2);
            this.plWater.Location = new System.Drawing.Point(3, 49);
            this.plWater.Name = "plWater";
            this.plWater.Size = new System.Drawing.Size(873, 476);
            this.plWater.TabIndex = 30;
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.chkProtectPic);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.chxFangBaoHu);
            this.panelControl1.Controls.Add(this.chkPicAddWater);
            this.panelControl1.Controls.Add(this.pictureBox3);
            this.panelControl1.Location = new System.Drawing.Point(65, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(805, 67);
            this.panelControl1.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label6.Location = new System.Drawing.Point(146, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(622, 14);
            this.label6.TabIndex = 25;
            this.label6.Text = "保护商品描述中的图片,让您的图片不能被右键保存和复制，淘宝专用。注意：小于400*300的图片不会防盗(不推荐)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(148, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(533, 14);
            this.label3.TabIndex = 20;
            this.label3.Text = "减少被平台自动识别出盗图的几率，但由于技术限制，目前防保护效果欠佳。盗图有风险！(不推荐)";
            // 
            // chkProtectPic
            // 
            this.chkProtectPic.AutoSize = true;
            this.chkProtectPic.Location = new System.Drawing.Point(5, 3);
            this.chkProtectPic.Name = "chkProtectPic";
            this.chkProtectPic.Size = new System.Drawing.Size(98, 18);
            this.chkProtectPic.TabIndex = 24;
            this.chkProtectPic.Text = "描述图片防盗";
            this.chkProtectPic.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(149, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(584, 14);
            this.label4.TabIndex = 23;
            this.label4.Text = "给商品描述中的图片添加水印，让图片更有个性，起广告宣传作用。注意：小于240*240的图片不会添加水印";
            // 
            // chxFangBaoHu
            // 
            this.chxFangBaoHu.AutoSize = true;
            this.chxFangBaoHu.Location = new System.Drawing.Point(5, 23);
            this.chxFangBaoHu.Name = "chxFangBaoHu";
            this.chxFangBaoHu.Size = new System.Drawing.Size(110, 18);
            this.chxFangBaoHu.TabIndex = 18;
            this.chxFangBaoHu.Text = "描述图片防保护";
            this.chxFangBaoHu.UseVisualStyleBackColor = true;
            // 
            // chkPicAddWater
            // 
            this.chkPicAddWater.AutoSize = true;
            this.chkPicAddWater.Location = new System.Drawing.Point(5, 43);
            this.chkPicAddWater.Name = "chkPicAddWater";
            this.chkPicAddWater.Size = new System.Drawing.Size(122, 18);
            this.chkPicAddWater.TabIndex = 17;
            this.chkPicAddWater.Text = "描述图片添加水印";
            this.chkPicAddWater.UseVisualStyleBackColor = true;
            this.chkPicAddWater.CheckedChanged += new System.EventHandler(this.chkPicAddWater_CheckedChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Renrafen.Tool.ComModule.CommOperate.Properties.Resources._new;
            this.pictureBox3.Location = new System.Drawing.Point(102, 6);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 15);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 22;
            this.pictureBox3.TabStop = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelControl2.Controls.Add(this.label7);
            this.panelControl2.Controls.Add(this.ckboxAddWaterToo);
            this.panelControl2.Controls.Add(this.pictureBox1);
            this.panelControl2.Controls.Add(this.panel3);
            this.panelControl2.Location = new System.Drawing.Point(89, 69);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(653, 402);
            this.panelControl2.TabIndex = 27;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F);
            this.label7.Location = new System.Drawing.Point(330, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(311, 14);
            this.label7.TabIndex = 24;
            this.label7.Text = "以下为在标准尺寸主图上的示例效果图                         ";
            // 
            // ckboxAddWaterToo
            // 
            this.ckboxAddWaterToo.AutoSize = true;
            this.ckboxAddWaterToo.Checked = true;
            this.ckboxAddWaterToo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckboxAddWaterToo.Location = new System.Drawing.Point(343, 369);
            this.ckboxAddWaterToo.Name = "ckboxAddWaterToo";
            this.ckboxAddWaterToo.Size = new System.Drawing.Size(242, 18);
            this.ckboxAddWaterToo.TabIndex = 23;
            this.ckboxAddWaterToo.Text = "已经添加水印的图片，不再继续添加水印";
            this.ckboxAddWaterToo.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(333, 34);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(310, 310);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdBtnAddText);
            this.panel3.Controls.Add(this.rdBtnAddPic);
            this.panel3.Controls.Add(this.plPic);
            this.panel3.Controls.Add(this.plText);
            this.panel3.Location = new System.Drawing.Point(6, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(320, 393);
            this.panel3.TabIndex = 25;
            // 
            // rdBtnAddText
            // 
            this.rdBtnAddText.AutoSize = true;
            this.rdBtnAddText.Location = new System.Drawing.Point(14, 4);
            this.rdBtnAddText.Name = "rdBtnAddText";
            this.rdBtnAddText.Size = new System.Drawing.Size(97, 18);
            this.rdBtnAddText.TabIndex = 19;
            this.rdBtnAddText.Text = "添加文字水印";
            this.rdBtnAddText.UseVisualStyleBackColor = true;
            this.rdBtnAddText.CheckedChanged += new System.EventHandler(this.rdBtnAddText_CheckedChanged);
            // 
            // rdBtnAddPic
            // 
            this.rdBtnAddPic.AutoSize = true;
            this.rdBtnAddPic.Location = new System.Drawing.Point(117, 4);
            this.rdBtnAddPic.Name = "rdBtnAddPic";
            this.rdBtnAddPic.Size = new System.Drawing.Size(97, 18);
            this.rdBtnAddPic.TabIndex = 20;
            this.rdBtnAddPic.Text = "添加图片水印";
            this.rdBtnAddPic.UseVisualStyleBackColor = true;
            this.rdBtnAddPic.CheckedChanged += new System.EventHandler(this.rdBtnAddPic_CheckedChanged);
            // 
            // plPic
            // 
            this.plPic.Controls.Add(this.panelControl5);
            this.plPic.Controls.Add(this.label17);
            this.plPic.Controls.Add(this.btnDeletePic);
            this.plPic.Controls.Add(this.panel2);
            this.plPic.Controls.Add(this.label1);
            this.plPic.Controls.Add(this.numPicTransparence);
            this.plPic.Controls.Add(this.label2);
            this.plPic.Controls.Add(this.btnSelectPic);
            this.plPic.Controls.Add(this.picboxWaterPic);
            this.plPic.Location = new System.Drawing.Point(15, 26);
            this.plPic.Name = "plPic";
            this.plPic.Size = new System.Drawing.Size(282, 355);
            this.plPic.TabIndex = 20;
            this.plPic.Visible = false;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.label18);
            this.panelControl5.Controls.Add(this.cbCompressSize);
            this.panelControl5.Controls.Add(this.rdbtnNotCompress);
            this.panelControl5.Controls.Add(this.rdbtncompress);
            this.panelControl5.Location = new System.Drawing.Point(13, 272);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(265, 78);
            this.panelControl5.TabIndex = 24;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.Location = new System.Drawing.Point(20, 26);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(161, 14);
            this.label18.TabIndex = 32;
            this.label18.Text = "(不符合以上条件，则不调整)";
            // 
            // cbCompressSize
            // 
            this.cbCompressSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCompressSize.FormattingEnabled = true;
            this.cbCompressSize.Items.AddRange(new object[] {
            "1/4",
            "1/9",
            "1/16",
            "1/25",
            "1/36"});
            this.cbCompressSize.Location = new System.Drawing.Point(170, 47);
            this.cbCompressSize.Name = "cbCompressSize";
            this.cbCompressSize.Size = new System.Drawing.Size(55, 20);
            this.cbCompressSize.TabIndex = 23;
            this.cbCompressSize.SelectedIndexChanged += new System.EventHandler(this.cbCompressSize_SelectedIndexChanged);
            // 
            // rdbtnNotCompress
            // 
            this.rdbtnNotCompress.AutoSize = true;
            this.rdbtnNotCompress.Location = new System.Drawing.Point(2, 3);
            this.rdbtnNotCompress.Name = "rdbtnNotCompress";
            this.rdbtnNotCompress.Size = new System.Drawing.Size(257, 18);
            this.rdbtnNotCompress.TabIndex = 21;
            this.rdbtnNotCompress.TabStop = true;
            this.rdbtnNotCompress.Text = "仅水印大小大于原图时,调整水印至合适大小";
            this.rdbtnNotCompress.UseVisualStyleBackColor = true;
            this.rdbtnNotCompress.CheckedChanged += new System.EventHandler(this.rdbtnNotCompress_CheckedChanged);
            // 
            // rdbtncompress
            // 
            this.rdbtncompress.AutoSize = true;
            this.rdbtncompress.Location = new System.Drawing.Point(2, 47);
            this.rdbtncompress.Name = "rdbtncompress";
            this.rdbtncompress.Size = new System.Drawing.Size(169, 18);
            this.rdbtncompress.TabIndex = 22;
            this.rdbtncompress.TabStop = true;
            this.rdbtncompress.Text = "始终调整水印大小为原图的";
            this.rdbtncompress.UseVisualStyleBackColor = true;
            this.rdbtncompress.CheckedChanged += new System.EventHandler(this.rdbtncompress_CheckedChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label17.Location = new System.Drawing.Point(11, 257);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(83, 12);
            this.label17.TabIndex = 23;
            this.label17.Text = "缩小水印图片";
            // 
            // btnDeletePic
            // 
            this.btnDeletePic.Location = new System.Drawing.Point(144, 55);
            this.btnDeletePic.Name = "btnDeletePic";
            this.btnDeletePic.Size = new System.Drawing.Size(98, 23);
            this.btnDeletePic.TabIndex = 16;
            this.btnDeletePic.Text = "删除水印图片";
            this.btnDeletePic.Click += new System.EventHandler(this.btnDeletePic_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.radioButton3);
            this.panel2.Controls.Add(this.radioButton4);
            this.panel2.Controls.Add(this.radioButton5);
            this.panel2.Location = new System.Drawing.Point(65, 187);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(157, 56);
            this.panel2.TabIndex = 15;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(100, 35);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(61, 18);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "右下角";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(1, 35);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(61, 18);
            this.radioButton2.TabIndex = 3;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "左下角";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(50, 20);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(61, 18);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "正中间";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(100, 1);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(61, 18);
            this.radioButton4.TabIndex = 1;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "右上角";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(1, 1);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(61, 18);
            this.radioButton5.TabIndex = 0;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "左上角";
            this.radioButton5.UseVisualStyleBackColor = true;
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(19, 187);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "位置";
            // 
            // numPicTransparence
            // 
            this.numPicTransparence.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numPicTransparence.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numPicTransparence.Location = new System.Drawing.Point(71, 145);
            this.numPicTransparence.Name = "numPicTransparence";
            this.numPicTransparence.Size = new System.Drawing.Size(74, 26);
            this.numPicTransparence.TabIndex = 13;
            this.numPicTransparence.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPicTransparence.ValueChanged += new System.EventHandler(this.numPicTransparence_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(10, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "不透明度";
            // 
            // btnSelectPic
            // 
            this.btnSelectPic.Location = new System.Drawing.Point(144, 11);
            this.btnSelectPic.Name = "btnSelectPic";
            this.btnSelectPic.Size = new System.Drawing.Size(98, 23);
            this.btnSelectPic.TabIndex = 1;
            this.btnSelectPic.Text = "选择水印图片";
            this.btnSelectPic.Click += new System.EventHandler(this.btnSelectPic_Click);
            // 
            // picboxWaterPic
            // 
            this.picboxWaterPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picboxWaterPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picboxWaterPic.Location = new System.Drawing.Point(12, 11);
            this.picboxWaterPic.Name = "picboxWaterPic";
            this.picboxWaterPic.Size = new System.Drawing.Size(110, 117);
            this.picboxWaterPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picboxWaterPic.TabIndex = 0;
            this.picboxWaterPic.TabStop = false;
            this.picboxWaterPic.BackgroundImageChanged += new System.EventHandler(this.picboxWaterPic_BackgroundImageChanged);
            // 
            // plText
            // 
            this.plText.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.plText.Appearance.Options.UseBackColor = true;
            this.plText.Controls.Add(this.colorSelector1);
            this.plText.Controls.Add(this.panelControl4);
            this.plText.Controls.Add(this.label8);
            this.plText.Controls.Add(this.chkboxStrikeout);
            this.plText.Controls.Add(this.chkboxUnderline);
            this.plText.Controls.Add(this.chkboxItalic);
            this.plText.Controls.Add(this.sbtnFont);
            this.plText.Controls.Add(this.numFontTransparence);
            this.plText.Controls.Add(this.plColor);
            this.plText.Controls.Add(this.label11);
            this.plText.Controls.Add(this.label12);
            this.plText.Controls.Add(this.chkboxBold);
            this.plText.Controls.Add(this.label13);
            this.plText.Controls.Add(this.label14);
            this.plText.Controls.Add(this.label15);
            this.plText.Controls.Add(this.txtboxStr);
            this.plText.Controls.Add(this.label16);
            this.plText.Location = new System.Drawing.Point(14, 26);
            this.plText.Name = "plText";
            this.plText.Size = new System.Drawing.Size(284, 355);
            this.plText.TabIndex = 21;
            this.plText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.plText_MouseClick);
            // 
            // colorSelector1
            // 
            this.colorSelector1.BackColor = System.Drawing.SystemColors.Control;
            this.colorSelector1.DefaultColor = System.Drawing.Color.Empty;
            this.colorSelector1.Location = new System.Drawing.Point(71, 140);
            this.colorSelector1.Name = "colorSelector1";
            this.colorSelector1.SelectedColor = System.Drawing.SystemColors.ActiveBorder;
            this.colorSelector1.Size = new System.Drawing.Size(162, 215);
            this.colorSelector1.TabIndex = 12;
            this.colorSelector1.Visible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.rdbtnrightdown);
            this.panelControl4.Controls.Add(this.rdbtnleftdown);
            this.panelControl4.Controls.Add(this.rdbtnmiddle);
            this.panelControl4.Controls.Add(this.rdbtnrightup);
            this.panelControl4.Controls.Add(this.rdbtmleftup);
            this.panelControl4.Location = new System.Drawing.Point(78, 204);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(157, 56);
            this.panelControl4.TabIndex = 13;
            // 
            // rdbtnrightdown
            // 
            this.rdbtnrightdown.AutoSize = true;
            this.rdbtnrightdown.Location = new System.Drawing.Point(102, 35);
            this.rdbtnrightdown.Name = "rdbtnrightdown";
            this.rdbtnrightdown.Size = new System.Drawing.Size(61, 18);
            this.rdbtnrightdown.TabIndex = 4;
            this.rdbtnrightdown.TabStop = true;
            this.rdbtnrightdown.Text = "右下角";
            this.rdbtnrightdown.UseVisualStyleBackColor = true;
            this.rdbtnrightdown.CheckedChanged += new System.EventHandler(this.rdbtnrightdown_CheckedChanged);
            // 
            // rdbtnleftdown
            // 
            this.rdbtnleftdown.AutoSize = true;
            this.rdbtnleftdown.Location = new System.Drawing.Point(1, 35);
            this.rdbtnleftdown.Name = "rdbtnleftdown";
            this.rdbtnleftdown.Size = new System.Drawing.Size(61, 18);
            this.rdbtnleftdown.TabIndex = 3;
            this.rdbtnleftdown.TabStop = true;
            this.rdbtnleftdown.Text = "左下角";
            this.rdbtnleftdown.UseVisualStyleBackColor = true;
            this.rdbtnleftdown.CheckedChanged += new System.EventHandler(this.rdbtnleftdown_CheckedChanged);
            // 
            // rdbtnmiddle
            // 
            this.rdbtnmiddle.AutoSize = true;
            this.rdbtnmiddle.Location = new System.Drawing.Point(49, 20);
            this.rdbtnmiddle.Name = "rdbtnmiddle";
            this.rdbtnmiddle.Size = new System.Drawing.Size(61, 18);
            this.rdbtnmiddle.TabIndex = 2;
            this.rdbtnmiddle.TabStop = true;
            this.rdbtnmiddle.Text = "正中间";
            this.rdbtnmiddle.UseVisualStyleBackColor = true;
            this.rdbtnmiddle.CheckedChanged += new System.EventHandler(this.rdbtnmiddle_CheckedChanged);
            // 
            // rdbtnrightup
            // 
            this.rdbtnrightup.AutoSize = true;
            this.rdbtnrightup.Location = new System.Drawing.Point(101, 1);
            this.rdbtnrightup.Name = "rdbtnrightup";
            this.rdbtnrightup.Size = new System.Drawing.Size(61, 18);
            this.rdbtnrightup.TabIndex = 1;
            this.rdbtnrightup.TabStop = true;
            this.rdbtnrightup.Text = "右上角";
            this.rdbtnrightup.UseVisualStyleBackColor = true;
            this.rdbtnrightup.CheckedChanged += new System.EventHandler(this.rdbtnrightup_CheckedChanged);
            // 
            // rdbtmleftup
            // 
            this.rdbtmleftup.AutoSize = true;
            this.rdbtmleftup.Location = new System.Drawing.Point(1, 1);
            this.rdbtmleftup.Name = "rdbtmleftup";
            this.rdbtmleftup.Size = new System.Drawing.Size(61, 18);
            this.rdbtmleftup.TabIndex = 0;
            this.rdbtmleftup.TabStop = true;
            this.rdbtmleftup.Text = "左上角";
            this.rdbtmleftup.UseVisualStyleBackColor = true;
            this.rdbtmleftup.CheckedChanged += new System.EventHandler(this.rdbtmleftup_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Location = new System.Drawing.Point(131, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(146, 16);
            this.label8.TabIndex = 18;
            this.label8.Text = "100为不透明，0为全透明";
            // 
            // chkboxStrikeout
            // 
            this.chkboxStrikeout.AutoSize = true;
            this.chkboxStrikeout.Location = new System.Drawing.Point(165, 99);
            this.chkboxStrikeout.Name = "chkboxStrikeout";
            this.chkboxStrikeout.Size = new System.Drawing.Size(62, 18);
            this.chkboxStrikeout.TabIndex = 17;
            this.chkboxStrikeout.Text = "删除线";
            this.chkboxStrikeout.UseVisualStyleBackColor = true;
            this.chkboxStrikeout.Click += new System.EventHandler(this.chkboxStrikeout_Click);
            // 
            // chkboxUnderline
            // 
            this.chkboxUnderline.AutoSize = true;
            this.chkboxUnderline.Location = new System.Drawing.Point(74, 99);
            this.chkboxUnderline.Name = "chkboxUnderline";
            this.chkboxUnderline.Size = new System.Drawing.Size(62, 18);
            this.chkboxUnderline.TabIndex = 16;
            this.chkboxUnderline.Text = "下划线";
            this.chkboxUnderline.UseVisualStyleBackColor = true;
            this.chkboxUnderline.Click += new System.EventHandler(this.chkboxUnderline_Click);
            // 
            // chkboxItalic
            // 
            this.chkboxItalic.AutoSize = true;
            this.chkboxItalic.Location = new System.Drawing.Point(165, 81);
            this.chkboxItalic.Name = "chkboxItalic";
            this.chkboxItalic.Size = new System.Drawing.Size(50, 18);
            this.chkboxItalic.TabIndex = 15;
            this.chkboxItalic.Text = "斜体";
            this.chkboxItalic.UseVisualStyleBackColor = true;
            this.chkboxItalic.Click += new System.EventHandler(this.chkboxItalic_Click);
            // 
            // sbtnFont
            // 
            this.sbtnFont.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.sbtnFont.Location = new System.Drawing.Point(75, 29);
            this.sbtnFont.Name = "sbtnFont";
            this.sbtnFont.Size = new System.Drawing.Size(189, 23);
            this.sbtnFont.TabIndex = 14;
            this.sbtnFont.Text = "simpleButton1";
            this.sbtnFont.Click += new System.EventHandler(this.sbtnFont_Click);
            // 
            // numFontTransparence
            // 
            this.numFontTransparence.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numFontTransparence.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numFontTransparence.Location = new System.Drawing.Point(74, 57);
            this.numFontTransparence.Name = "numFontTransparence";
            this.numFontTransparence.Size = new System.Drawing.Size(52, 23);
            this.numFontTransparence.TabIndex = 11;
            this.numFontTransparence.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numFontTransparence.ValueChanged += new System.EventHandler(this.numFontTransparence_ValueChanged);
            // 
            // plColor
            // 
            this.plColor.BackColor = System.Drawing.Color.Red;
            this.plColor.Location = new System.Drawing.Point(74, 119);
            this.plColor.Name = "plColor";
            this.plColor.Size = new System.Drawing.Size(156, 21);
            this.plColor.TabIndex = 10;
            this.plColor.BackColorChanged += new System.EventHandler(this.plColor_BackColorChanged);
            this.plColor.Click += new System.EventHandler(this.plColor_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.Location = new System.Drawing.Point(22, 203);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(31, 12);
            this.label11.TabIndex = 9;
            this.label11.Text = "位置";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(7, 123);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 12);
            this.label12.TabIndex = 8;
            this.label12.Text = "字体颜色";
            // 
            // chkboxBold
            // 
            this.chkboxBold.AutoSize = true;
            this.chkboxBold.Location = new System.Drawing.Point(74, 80);
            this.chkboxBold.Name = "chkboxBold";
            this.chkboxBold.Size = new System.Drawing.Size(50, 18);
            this.chkboxBold.TabIndex = 7;
            this.chkboxBold.Text = "粗体";
            this.chkboxBold.UseVisualStyleBackColor = true;
            this.chkboxBold.Click += new System.EventHandler(this.chkboxBold_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(27, 82);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(31, 12);
            this.label13.TabIndex = 6;
            this.label13.Text = "样式";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label14.Location = new System.Drawing.Point(13, 62);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 12);
            this.label14.TabIndex = 4;
            this.label14.Text = "不透明度";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label15.Location = new System.Drawing.Point(28, 36);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(31, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "字体";
            // 
            // txtboxStr
            // 
            this.txtboxStr.Location = new System.Drawing.Point(73, 5);
            this.txtboxStr.Name = "txtboxStr";
            this.txtboxStr.Size = new System.Drawing.Size(192, 21);
            this.txtboxStr.TabIndex = 1;
            this.txtboxStr.TextChanged += new System.EventHandler(this.txtboxStr_TextChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(5, 10);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(57, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "水印文字";
            // 
            // plWeibo
            // 
            this.plWeibo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.plWeibo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.plWeibo.Controls.Add(this.labelControl2);
            this.plWeibo.Controls.Add(this.panelControl6);
            this.plWeibo.Controls.Add(this.chkIsUseSinaWeibo);
            this.plWeibo.Controls.Add(this.lkSignUpWeibo);
            this.plWeibo.Controls.Add(this.labelControl1);
            this.plWeibo.Controls.Add(this.labelControl3);
            this.plWeibo.Location = new System.Drawing.Point(97, 50);
            this.plWeibo.Name = "plWeibo";
            this.plWeibo.Size = new System.Drawing.Size(695, 406);
            this.plWeibo.TabIndex = 31;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(29, 44);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(279, 42);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "功能优点：1. 处理速度快\r\n               2. 新浪微博可以免费注册，不需额外付费\r\n\r\n";
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.lkGetToken);
            this.panelControl6.Controls.Add(this.btnGetToken);
            this.panelControl6.Controls.Add(this.txtWeiboToken5);
            this.panelControl6.Controls.Add(this.label26);
            this.panelControl6.Controls.Add(this.label27);
            this.panelControl6.Controls.Add(this.txtWeiboUserName5);
            this.panelControl6.Controls.Add(this.txtWeiboToken4);
            this.panelControl6.Controls.Add(this.label24);
            this.panelControl6.Controls.Add(this.label25);
            this.panelControl6.Controls.Add(this.txtWeiboUserName4);
            this.panelControl6.Controls.Add(this.txtWeiboToken3);
            this.panelControl6.Controls.Add(this.label22);
            this.panelControl6.Controls.Add(this.label23);
            this.panelControl6.Controls.Add(this.txtWeiboUserName3);
            this.panelControl6.Controls.Add(this.txtWeiboToken2);
            this.panelControl6.Controls.Add(this.label20);
            this.panelControl6.Controls.Add(this.label21);
            this.panelControl6.Controls.Add(this.txtWeiboUserName2);
            this.panelControl6.Controls.Add(this.txtWeiboToken1);
            this.panelControl6.Controls.Add(this.label9);
            this.panelControl6.Controls.Add(this.label10);
            this.panelControl6.Controls.Add(this.txtWeiboUserName1);
            this.panelControl6.Location = new System.Drawing.Point(81, 206);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(611, 154);
            this.panelControl6.TabIndex = 7;
            // 
            // lkGetToken
            // 
            this.lkGetToken.AutoSize = true;
            this.lkGetToken.Location = new System.Drawing.Point(503, 52);
            this.lkGetToken.Name = "lkGetToken";
            this.lkGetToken.Size = new System.Drawing.Size(103, 14);
            this.lkGetToken.TabIndex = 8;
            this.lkGetToken.TabStop = true;
            this.lkGetToken.Text = "如何获取授权码？";
            this.lkGetToken.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkGetToken_LinkClicked);
            // 
            // btnGetToken
            // 
            this.btnGetToken.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGetToken.Location = new System.Drawing.Point(493, 11);
            this.btnGetToken.Name = "btnGetToken";
            this.btnGetToken.Size = new System.Drawing.Size(113, 35);
            this.btnGetToken.TabIndex = 20;
            this.btnGetToken.Text = "获取授权码";
            this.btnGetToken.Click += new System.EventHandler(this.btnGetToken_Click);
            // 
            // txtWeiboToken5
            // 
            this.txtWeiboToken5.Location = new System.Drawing.Point(343, 119);
            this.txtWeiboToken5.Name = "txtWeiboToken5";
            this.txtWeiboToken5.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboToken5.TabIndex = 19;
            this.txtWeiboToken5.UseSystemPasswordChar = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 122);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(93, 14);
            this.label26.TabIndex = 16;
            this.label26.Text = "新浪微博账号5*";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(253, 122);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(81, 14);
            this.label27.TabIndex = 17;
            this.label27.Text = "新浪授权码5*";
            // 
            // txtWeiboUserName5
            // 
            this.txtWeiboUserName5.Location = new System.Drawing.Point(111, 119);
            this.txtWeiboUserName5.Name = "txtWeiboUserName5";
            this.txtWeiboUserName5.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboUserName5.TabIndex = 18;
            // 
            // txtWeiboToken4
            // 
            this.txtWeiboToken4.Location = new System.Drawing.Point(343, 92);
            this.txtWeiboToken4.Name = "txtWeiboToken4";
            this.txtWeiboToken4.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboToken4.TabIndex = 15;
            this.txtWeiboToken4.UseSystemPasswordChar = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(15, 95);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 14);
            this.label24.TabIndex = 12;
            this.label24.Text = "新浪微博账号4*";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(253, 95);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(81, 14);
            this.label25.TabIndex = 13;
            this.label25.Text = "新浪授权码4*";
            // 
            // txtWeiboUserName4
            // 
            this.txtWeiboUserName4.Location = new System.Drawing.Point(111, 92);
            this.txtWeiboUserName4.Name = "txtWeiboUserName4";
            this.txtWeiboUserName4.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboUserName4.TabIndex = 14;
            // 
            // txtWeiboToken3
            // 
            this.txtWeiboToken3.Location = new System.Drawing.Point(343, 65);
            this.txtWeiboToken3.Name = "txtWeiboToken3";
            this.txtWeiboToken3.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboToken3.TabIndex = 11;
            this.txtWeiboToken3.UseSystemPasswordChar = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(15, 68);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(93, 14);
            this.label22.TabIndex = 8;
            this.label22.Text = "新浪微博账号3*";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(253, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(81, 14);
            this.label23.TabIndex = 9;
            this.label23.Text = "新浪授权码3*";
            // 
            // txtWeiboUserName3
            // 
            this.txtWeiboUserName3.Location = new System.Drawing.Point(111, 65);
            this.txtWeiboUserName3.Name = "txtWeiboUserName3";
            this.txtWeiboUserName3.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboUserName3.TabIndex = 10;
            // 
            // txtWeiboToken2
            // 
            this.txtWeiboToken2.Location = new System.Drawing.Point(343, 38);
            this.txtWeiboToken2.Name = "txtWeiboToken2";
            this.txtWeiboToken2.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboToken2.TabIndex = 7;
            this.txtWeiboToken2.UseSystemPasswordChar = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 41);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(93, 14);
            this.label20.TabIndex = 4;
            this.label20.Text = "新浪微博账号2*";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(253, 40);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(81, 14);
            this.label21.TabIndex = 5;
            this.label21.Text = "新浪授权码2*";
            // 
            // txtWeiboUserName2
            // 
            this.txtWeiboUserName2.Location = new System.Drawing.Point(111, 38);
            this.txtWeiboUserName2.Name = "txtWeiboUserName2";
            this.txtWeiboUserName2.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboUserName2.TabIndex = 6;
            // 
            // txtWeiboToken1
            // 
            this.txtWeiboToken1.Location = new System.Drawing.Point(343, 12);
            this.txtWeiboToken1.Name = "txtWeiboToken1";
            this.txtWeiboToken1.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboToken1.TabIndex = 3;
            this.txtWeiboToken1.UseSystemPasswordChar = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 14);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(93, 14);
            this.label9.TabIndex = 0;
            this.label9.Text = "新浪微博账号1*";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(253, 14);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(81, 14);
            this.label10.TabIndex = 1;
            this.label10.Text = "新浪授权码1*";
            // 
            // txtWeiboUserName1
            // 
            this.txtWeiboUserName1.Location = new System.Drawing.Point(111, 11);
            this.txtWeiboUserName1.Name = "txtWeiboUserName1";
            this.txtWeiboUserName1.Size = new System.Drawing.Size(133, 21);
            this.txtWeiboUserName1.TabIndex = 2;
            // 
            // chkIsUseSinaWeibo
            // 
            this.chkIsUseSinaWeibo.AutoSize = true;
            this.chkIsUseSinaWeibo.Checked = true;
            this.chkIsUseSinaWeibo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsUseSinaWeibo.Location = new System.Drawing.Point(400, 180);
            this.chkIsUseSinaWeibo.Name = "chkIsUseSinaWeibo";
            this.chkIsUseSinaWeibo.Size = new System.Drawing.Size(146, 18);
            this.chkIsUseSinaWeibo.TabIndex = 0;
            this.chkIsUseSinaWeibo.Text = "使用新浪微博地址转义";
            this.chkIsUseSinaWeibo.UseVisualStyleBackColor = true;
            this.chkIsUseSinaWeibo.Visible = false;
            this.chkIsUseSinaWeibo.CheckedChanged += new System.EventHandler(this.chkIsUseSinaWeibo_CheckedChanged);
            // 
            // lkSignUpWeibo
            // 
            this.lkSignUpWeibo.AutoSize = true;
            this.lkSignUpWeibo.Location = new System.Drawing.Point(111, 180);
            this.lkSignUpWeibo.Name = "lkSignUpWeibo";
            this.lkSignUpWeibo.Size = new System.Drawing.Size(227, 14);
            this.lkSignUpWeibo.TabIndex = 6;
            this.lkSignUpWeibo.TabStop = true;
            this.lkSignUpWeibo.Text = "还没有新浪微博帐号？现在加入,立即注册";
            this.lkSignUpWeibo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSignUpWeibo_LinkClicked);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(29, 14);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(516, 14);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "功能原理：将商品描述中的图片转义成新浪微博的短地址，解决不能上传他人图片空间图片的问题";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.Brown;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Location = new System.Drawing.Point(29, 92);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(339, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "适用范围：1. 适合供应商制作分销数据包，以便给分销卖家使用";
            // 
            // lnkRestart
            // 
            this.lnkRestart.AutoSize = true;
            this.lnkRestart.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkRestart.Location = new System.Drawing.Point(56, 17);
            this.lnkRestart.Name = "lnkRestart";
            this.lnkRestart.Size = new System.Drawing.Size(55, 14);
            this.lnkRestart.TabIndex = 15;
            this.lnkRestart.TabStop = true;
            this.lnkRestart.Text = "重新开始";
            this.lnkRestart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestart_LinkClicked);
            // 
            // btnBeforeStep
            // 
            this.btnBeforeStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBeforeStep.Location = new System.Drawing.Point(361, 12);
            this.btnBeforeStep.Name = "btnBeforeStep";
            this.btnBeforeStep.Size = new System.Drawing.Size(75, 23);
            this.btnBeforeStep.TabIndex = 14;
            this.btnBeforeStep.Text = "上一步";
            this.btnBeforeStep.Click += new System.EventHandler(this.btnBeforeStep_Click);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(442, 12);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 13;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(879, 1);
            this.pictureEdit2.TabIndex = 6;
            // 
            // PicWaterMarkUcView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PicWaterMarkUcView";
            this.Size = new System.Drawing.Size(879, 626);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plWater)).EndInit();
            this.plWater.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plPic)).EndInit();
            this.plPic.ResumeLayout(false);
            this.plPic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPicTransparence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxWaterPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plText)).EndInit();
            this.plText.ResumeLayout(false);
            this.plText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFontTransparence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plWeibo)).EndInit();
            this.plWeibo.ResumeLayout(false);
            this.plWeibo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl messageLable;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.SimpleButton btnBeforeStep;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private System.Windows.Forms.LinkLabel lnkRestart;
        private System.Windows.Forms.FontDialog fontDialog;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl plWater;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkProtectPic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chxFangBaoHu;
        private System.Windows.Forms.CheckBox chkPicAddWater;
        private System.Windows.Forms.PictureBox pictureBox3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckboxAddWaterToo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private DevExpress.XtraEditors.PanelControl plText;
        private Renrafen.Tool.ComModule.TransDetail.View.ColorSelector colorSelector1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.RadioButton rdbtnrightdown;
        private System.Windows.Forms.RadioButton rdbtnleftdown;
        private System.Windows.Forms.RadioButton rdbtnmiddle;
        private System.Windows.Forms.RadioButton rdbtnrightup;
        private System.Windows.Forms.RadioButton rdbtmleftup;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkboxStrikeout;
        private System.Windows.Forms.CheckBox chkboxUnderline;
        private System.Windows.Forms.CheckBox chkboxItalic;
        private DevExpress.XtraEditors.SimpleButton sbtnFont;
        private System.Windows.Forms.NumericUpDown numFontTransparence;
        private System.Windows.Forms.Panel plColor;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkboxBold;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtboxStr;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.PanelControl plPic;
        private DevExpress.XtraEditors.SimpleButton btnDeletePic;
        private DevExpress.XtraEditors.PanelControl panel2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numPicTransparence;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SimpleButton btnSelectPic;
        private System.Windows.Forms.PictureBox picboxWaterPic;
        private System.Windows.Forms.RadioButton rdBtnAddText;
        private System.Windows.Forms.RadioButton rdBtnAddPic;
        private System.Windows.Forms.CheckBox ckbDownPic;
        private System.Windows.Forms.CheckBox ckbWeibo;
        private DevExpress.XtraEditors.PanelControl plWeibo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private System.Windows.Forms.TextBox txtWeiboToken1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtWeiboUserName1;
        private System.Windows.Forms.CheckBox chkIsUseSinaWeibo;
        private System.Windows.Forms.LinkLabel lkSignUpWeibo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox cbCompressSize;
        private System.Windows.Forms.RadioButton rdbtnNotCompress;
        private System.Windows.Forms.RadioButton rdbtncompress;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtWeiboToken5;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtWeiboUserName5;
        private System.Windows.Forms.TextBox txtWeiboToken4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtWeiboUserName4;
        private System.Windows.Forms.TextBox txtWeiboToken3;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtWeiboUserName3;
        private System.Windows.Forms.TextBox txtWeiboToken2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtWeiboUserName2;
        private DevExpress.XtraEditors.SimpleButton btnGetToken;
        private System.Windows.Forms.LinkLabel lkGetToken;
    }
}
