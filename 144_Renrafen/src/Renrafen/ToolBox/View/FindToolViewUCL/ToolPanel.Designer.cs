namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ToolPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPanel));
            this.lblChargemode = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTitle = new ToolTitleUcl();
            this.picToolImg = new DevExpress.XtraEditors.PictureEdit();
            this.openToolButton = new OpenToolButton();
            this.imgSys = new ImagePanel();
            this.lblUseCount = new DevExpress.XtraEditors.LabelControl();
            this.lnkDetail = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new DevExpress.XtraEditors.PictureEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picToolImg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblChargemode
            // 
            this.lblChargemode.Appearance.Options.UseTextOptions = true;
            this.lblChargemode.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblChargemode.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblChargemode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblChargemode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblChargemode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblChargemode.Location = new System.Drawing.Point(482, 3);
            this.lblChargemode.Name = "lblChargemode";
            this.lblChargemode.Size = new System.Drawing.Size(86, 35);
            this.lblChargemode.TabIndex = 3;
            this.lblChargemode.Text = "收费模式";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.toolTitle, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.picToolImg, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.openToolButton, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.imgSys, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblChargemode, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUseCount, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.lnkDetail, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(770, 41);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // toolTitle
            // 
            this.toolTitle.Appearance.BackColor = System.Drawing.Color.White;
            this.toolTitle.Appearance.Options.UseBackColor = true;
            this.toolTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolTitle.Location = new System.Drawing.Point(53, 3);
            this.toolTitle.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.toolTitle.LookAndFeel.UseDefaultLookAndFeel = false;
            this.toolTitle.Name = "toolTitle";
            this.toolTitle.Size = new System.Drawing.Size(316, 35);
            this.toolTitle.TabIndex = 1;
            // 
            // picToolImg
            // 
            this.picToolImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picToolImg.Location = new System.Drawing.Point(3, 3);
            this.picToolImg.Name = "picToolImg";
            this.picToolImg.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picToolImg.Properties.Appearance.Options.UseBackColor = true;
            this.picToolImg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picToolImg.Properties.ShowMenu = false;
            this.picToolImg.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picToolImg.Size = new System.Drawing.Size(44, 35);
            this.picToolImg.TabIndex = 7;
            // 
            // openToolButton
            // 
            this.openToolButton.Appearance.BackColor = System.Drawing.Color.White;
            this.openToolButton.Appearance.Options.UseBackColor = true;
            this.openToolButton.Location = new System.Drawing.Point(693, 3);
            this.openToolButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.openToolButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.openToolButton.Name = "openToolButton";
            this.openToolButton.Size = new System.Drawing.Size(74, 35);
            this.openToolButton.TabIndex = 8;
            // 
            // imgSys
            // 
            this.imgSys.Appearance.BackColor = System.Drawing.Color.White;
            this.imgSys.Appearance.Options.UseBackColor = true;
            this.imgSys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgSys.Location = new System.Drawing.Point(574, 3);
            this.imgSys.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.imgSys.LookAndFeel.UseDefaultLookAndFeel = false;
            this.imgSys.Name = "imgSys";
            this.imgSys.Size = new System.Drawing.Size(1, 35);
            this.imgSys.TabIndex = 5;
            // 
            // lblUseCount
            // 
            this.lblUseCount.Appearance.Options.UseTextOptions = true;
            this.lblUseCount.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUseCount.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblUseCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblUseCount.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblUseCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUseCount.Location = new System.Drawing.Point(415, 3);
            this.lblUseCount.Name = "lblUseCount";
            this.lblUseCount.Size = new System.Drawing.Size(61, 35);
            this.lblUseCount.TabIndex = 9;
            this.lblUseCount.Text = "热门指数";
            // 
            // lnkDetail
            // 
            this.lnkDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lnkDetail.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkDetail.Location = new System.Drawing.Point(375, 0);
            this.lnkDetail.Name = "lnkDetail";
            this.lnkDetail.Size = new System.Drawing.Size(34, 41);
            this.lnkDetail.TabIndex = 10;
            this.lnkDetail.TabStop = true;
            this.lnkDetail.Text = "详情";
            this.lnkDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDetail_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.EditValue = resources.GetObject("pictureBox1.EditValue");
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Properties.ShowMenu = false;
            this.pictureBox1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureBox1.Size = new System.Drawing.Size(770, 1);
            this.pictureBox1.TabIndex = 8;
            // 
            // ToolPanel
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ToolPanel";
            this.Size = new System.Drawing.Size(770, 46);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picToolImg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblChargemode;
        private ImagePanel imgSys;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ToolTitleUcl toolTitle;
        private DevExpress.XtraEditors.PictureEdit picToolImg;
        private OpenToolButton openToolButton;
        private DevExpress.XtraEditors.PictureEdit pictureBox1;
        private DevExpress.XtraEditors.LabelControl lblUseCount;
        private System.Windows.Forms.LinkLabel lnkDetail;
    }
}
