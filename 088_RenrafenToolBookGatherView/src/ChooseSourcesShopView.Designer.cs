namespace Renrafen.Tool.BookGather.View
{
    partial class ChooseSourcesShopView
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
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.rdoDangDangActivityGathe = new System.Windows.Forms.RadioButton();
            this.rdoConditionGathe = new System.Windows.Forms.RadioButton();
            this.rdoURLGathe = new System.Windows.Forms.RadioButton();
            this.rdoExcelGathe = new System.Windows.Forms.RadioButton();
            this.rdoISBNGathe = new System.Windows.Forms.RadioButton();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.btnNextStep = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.lblHeader = new DevExpress.XtraEditors.LabelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.splitContainer2.Panel1.Controls.Add(this.rdoDangDangActivityGathe);
            this.splitContainer2.Panel1.Controls.Add(this.rdoConditionGathe);
            this.splitContainer2.Panel1.Controls.Add(this.rdoURLGathe);
            this.splitContainer2.Panel1.Controls.Add(this.rdoExcelGathe);
            this.splitContainer2.Panel1.Controls.Add(this.rdoISBNGathe);
            this.splitContainer2.Panel1.Controls.Add(this.pnlMain);
            this.splitContainer2.Panel1.SizeChanged += new System.EventHandler(this.splitContainer2_Panel1_SizeChanged);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnNextStep);
            this.splitContainer2.Panel2.Controls.Add(this.pictureEdit2);
            this.splitContainer2.Size = new System.Drawing.Size(805, 515);
            this.splitContainer2.SplitterDistance = 465;
            this.splitContainer2.TabIndex = 0;
            // 
            // rdoDangDangActivityGathe
            // 
            this.rdoDangDangActivityGathe.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdoDangDangActivityGathe.AutoSize = true;
            this.rdoDangDangActivityGathe.Location = new System.Drawing.Point(573, 48);
            this.rdoDangDangActivityGathe.Name = "rdoDangDangActivityGathe";
            this.rdoDangDangActivityGathe.Size = new System.Drawing.Size(97, 18);
            this.rdoDangDangActivityGathe.TabIndex = 10;
            this.rdoDangDangActivityGathe.Text = "当当活动采集";
            this.rdoDangDangActivityGathe.UseVisualStyleBackColor = true;
            this.rdoDangDangActivityGathe.Click += new System.EventHandler(this.rdoDangDangActivityGathe_Click);
            // 
            // rdoConditionGathe
            // 
            this.rdoConditionGathe.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdoConditionGathe.AutoSize = true;
            this.rdoConditionGathe.Location = new System.Drawing.Point(472, 48);
            this.rdoConditionGathe.Name = "rdoConditionGathe";
            this.rdoConditionGathe.Size = new System.Drawing.Size(85, 18);
            this.rdoConditionGathe.TabIndex = 9;
            this.rdoConditionGathe.Text = "按条件采集";
            this.rdoConditionGathe.UseVisualStyleBackColor = true;
            this.rdoConditionGathe.Click += new System.EventHandler(this.rdoConditionGathe_Click);
            // 
            // rdoURLGathe
            // 
            this.rdoURLGathe.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdoURLGathe.AutoSize = true;
            this.rdoURLGathe.Location = new System.Drawing.Point(371, 48);
            this.rdoURLGathe.Name = "rdoURLGathe";
            this.rdoURLGathe.Size = new System.Drawing.Size(85, 18);
            this.rdoURLGathe.TabIndex = 8;
            this.rdoURLGathe.Text = "按网址采集";
            this.rdoURLGathe.UseVisualStyleBackColor = true;
            this.rdoURLGathe.Click += new System.EventHandler(this.rdoURLGathe_Click);
            // 
            // rdoExcelGathe
            // 
            this.rdoExcelGathe.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdoExcelGathe.AutoSize = true;
            this.rdoExcelGathe.Location = new System.Drawing.Point(256, 48);
            this.rdoExcelGathe.Name = "rdoExcelGathe";
            this.rdoExcelGathe.Size = new System.Drawing.Size(101, 18);
            this.rdoExcelGathe.TabIndex = 7;
            this.rdoExcelGathe.Text = "导入Excel采集";
            this.rdoExcelGathe.UseVisualStyleBackColor = true;
            this.rdoExcelGathe.Click += new System.EventHandler(this.rdoExcelGathe_Click);
            // 
            // rdoISBNGathe
            // 
            this.rdoISBNGathe.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rdoISBNGathe.AutoSize = true;
            this.rdoISBNGathe.Checked = true;
            this.rdoISBNGathe.Location = new System.Drawing.Point(154, 48);
            this.rdoISBNGathe.Name = "rdoISBNGathe";
            this.rdoISBNGathe.Size = new System.Drawing.Size(87, 18);
            this.rdoISBNGathe.TabIndex = 6;
            this.rdoISBNGathe.TabStop = true;
            this.rdoISBNGathe.Text = "按ISBN采集";
            this.rdoISBNGathe.UseVisualStyleBackColor = true;
            this.rdoISBNGathe.Click += new System.EventHandler(this.rdoISBNGathe_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Location = new System.Drawing.Point(121, 84);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(580, 320);
            this.pnlMain.TabIndex = 5;
            // 
            // btnNextStep
            // 
            this.btnNextStep.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnNextStep.Location = new System.Drawing.Point(365, 12);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(75, 23);
            this.btnNextStep.TabIndex = 2;
            this.btnNextStep.Text = "下一步";
            this.btnNextStep.Click += new System.EventHandler(this.btnNextStep_Click);
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureEdit2.Location = new System.Drawing.Point(0, 0);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.ShowMenu = false;
            this.pictureEdit2.Size = new System.Drawing.Size(805, 1);
            this.pictureEdit2.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHeader.Appearance.Options.UseFont = true;
            this.lblHeader.Location = new System.Drawing.Point(13, 14);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(196, 12);
            this.lblHeader.TabIndex = 14;
            this.lblHeader.Text = "共7步，当前第1步，采集图书信息";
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
            this.splitContainer1.Panel1.Controls.Add(this.pictureEdit1);
            this.splitContainer1.Panel1.Controls.Add(this.lblHeader);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(805, 559);
            this.splitContainer1.SplitterDistance = 40;
            this.splitContainer1.TabIndex = 10;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 39);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(805, 1);
            this.pictureEdit1.TabIndex = 15;
            // 
            // ChooseSourcesShopView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ChooseSourcesShopView";
            this.Size = new System.Drawing.Size(805, 559);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer2;
        private DevExpress.XtraEditors.SimpleButton btnNextStep;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.LabelControl lblHeader;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.RadioButton rdoDangDangActivityGathe;
        private System.Windows.Forms.RadioButton rdoConditionGathe;
        private System.Windows.Forms.RadioButton rdoURLGathe;
        private System.Windows.Forms.RadioButton rdoExcelGathe;
        private System.Windows.Forms.RadioButton rdoISBNGathe;
        private DevExpress.XtraEditors.PanelControl pnlMain;
    }
}
