using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace ToolDetails
{
    partial class ToolInfoView
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolInfoView));
            this.sellerLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutTable = new System.Windows.Forms.TableLayoutPanel();
            this.noticeBanner = new Shell.Notices.NoticeBanner();
            this.logoPicture = new DevExpress.XtraEditors.PictureEdit();
            this.launchPanel = new LaunchPanels.LaunchPanel();
            this.toolImageStrip = new ImageDisplay.ImageStrip();
            this.orderCountLabel = new DevExpress.XtraEditors.LabelControl();
            this.toolNameLink = new System.Windows.Forms.LinkLabel();
            this.dividerPicture = new DevExpress.XtraEditors.PictureEdit();
            this.layoutTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividerPicture.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // sellerLabel
            // 
            this.sellerLabel.Appearance.Options.UseTextOptions = true;
            this.sellerLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sellerLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.sellerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.sellerLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sellerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sellerLabel.Location = new System.Drawing.Point(482, 3);
            this.sellerLabel.Name = "labZhuTiSp";
            this.sellerLabel.Size = new System.Drawing.Size(86, 35);
            this.sellerLabel.TabIndex = 3;
            this.sellerLabel.Text = "专题商品";
            // 
            // layoutTable
            // 
            this.layoutTable.ColumnCount = 7;
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 67F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 119F));
            this.layoutTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.layoutTable.Controls.Add(this.noticeBanner, 1, 0);
            this.layoutTable.Controls.Add(this.logoPicture, 0, 0);
            this.layoutTable.Controls.Add(this.launchPanel, 6, 0);
            this.layoutTable.Controls.Add(this.toolImageStrip, 5, 0);
            this.layoutTable.Controls.Add(this.sellerLabel, 4, 0);
            this.layoutTable.Controls.Add(this.orderCountLabel, 3, 0);
            this.layoutTable.Controls.Add(this.toolNameLink, 2, 0);
            this.layoutTable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.layoutTable.Location = new System.Drawing.Point(0, 5);
            this.layoutTable.Name = "tableLayoutPanel1";
            this.layoutTable.RowCount = 1;
            this.layoutTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutTable.Size = new System.Drawing.Size(770, 41);
            this.layoutTable.TabIndex = 7;
            // 
            // noticeBanner
            // 
            this.noticeBanner.Appearance.BackColor = System.Drawing.Color.White;
            this.noticeBanner.Appearance.Options.UseBackColor = true;
            this.noticeBanner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noticeBanner.Location = new System.Drawing.Point(53, 3);
            this.noticeBanner.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.noticeBanner.LookAndFeel.UseDefaultLookAndFeel = false;
            this.noticeBanner.Name = "ucTools";
            this.noticeBanner.Size = new System.Drawing.Size(316, 35);
            this.noticeBanner.TabIndex = 1;
            // 
            // logoPicture
            // 
            this.logoPicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logoPicture.Location = new System.Drawing.Point(3, 3);
            this.logoPicture.Name = "picToolLogo";
            this.logoPicture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.logoPicture.Properties.Appearance.Options.UseBackColor = true;
            this.logoPicture.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.logoPicture.Properties.ShowMenu = false;
            this.logoPicture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.logoPicture.Size = new System.Drawing.Size(44, 35);
            this.logoPicture.TabIndex = 7;
            // 
            // launchPanel
            // 
            this.launchPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.launchPanel.Appearance.Options.UseBackColor = true;
            this.launchPanel.Location = new System.Drawing.Point(693, 3);
            this.launchPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.launchPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.launchPanel.Name = "ucToolPictures";
            this.launchPanel.Size = new System.Drawing.Size(74, 35);
            this.launchPanel.TabIndex = 8;
            // 
            // toolImageStrip
            // 
            this.toolImageStrip.Appearance.BackColor = System.Drawing.Color.White;
            this.toolImageStrip.Appearance.Options.UseBackColor = true;
            this.toolImageStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolImageStrip.Location = new System.Drawing.Point(574, 3);
            this.toolImageStrip.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.toolImageStrip.LookAndFeel.UseDefaultLookAndFeel = false;
            this.toolImageStrip.Name = "ucGoodPictures";
            this.toolImageStrip.Size = new System.Drawing.Size(1, 35);
            this.toolImageStrip.TabIndex = 5;
            // 
            // orderCountLabel
            // 
            this.orderCountLabel.Appearance.Options.UseTextOptions = true;
            this.orderCountLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderCountLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.orderCountLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.orderCountLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.orderCountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderCountLabel.Location = new System.Drawing.Point(415, 3);
            this.orderCountLabel.Name = "labGeChengJu";
            this.orderCountLabel.Size = new System.Drawing.Size(61, 35);
            this.orderCountLabel.TabIndex = 9;
            this.orderCountLabel.Text = "个 成 交";
            // 
            // toolNameLink
            // 
            this.toolNameLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolNameLink.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.toolNameLink.Location = new System.Drawing.Point(375, 0);
            this.toolNameLink.Name = "AlinkLblToolName";
            this.toolNameLink.Size = new System.Drawing.Size(34, 41);
            this.toolNameLink.TabIndex = 10;
            this.toolNameLink.TabStop = true;
            this.toolNameLink.Text = "......";
            this.toolNameLink.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolNameLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnToolNameLinkClicked);
            // 
            // dividerPicture
            // 
            this.dividerPicture.Dock = System.Windows.Forms.DockStyle.Top;
            this.dividerPicture.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.dividerPicture.Location = new System.Drawing.Point(0, 0);
            this.dividerPicture.Name = "pictureEdit1";
            this.dividerPicture.Properties.ShowMenu = false;
            this.dividerPicture.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.dividerPicture.Size = new System.Drawing.Size(770, 1);
            this.dividerPicture.TabIndex = 8;
            // 
            // ToolInfoView
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.dividerPicture);
            this.Controls.Add(this.layoutTable);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ToolTitleItem";
            this.Size = new System.Drawing.Size(770, 46);
            this.layoutTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dividerPicture.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing))
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private LabelControl sellerLabel;
        private global::ImageDisplay.ImageStrip toolImageStrip;
        private System.Windows.Forms.TableLayoutPanel layoutTable;
        private global::Shell.Notices.NoticeBanner noticeBanner;
        private DevExpress.XtraEditors.PictureEdit logoPicture;
        private global::LaunchPanels.LaunchPanel launchPanel;
        private PictureEdit dividerPicture;
        private LabelControl orderCountLabel;
        private LinkLabel toolNameLink;
    }
}
