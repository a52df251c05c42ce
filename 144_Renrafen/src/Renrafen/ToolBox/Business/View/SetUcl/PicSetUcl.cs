/*
 * Holds five download options as DevExpress check boxes stacked 30 pixels apart and exposes each
 * one as a bool property that reads and writes the box's Checked state directly. No value is kept
 * anywhere else, so reading a property always reflects what the user has ticked.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.SetUcl
{
    /// <summary>
    /// 图片下载设置
    /// </summary>
    public class PicSetUcl : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit cb_KeepHighQuality;
        private CheckEdit cb_DownloadSeepUp;
        private CheckEdit cb_SaveInOneDirectory;
        private CheckEdit cb_FirstMianPic;
        private CheckEdit cb_SellProperyPic;

        public PicSetUcl()
        {
            // Stays null because nothing here adds components, so Dispose only runs the base
            // disposal.
            this.components = null;
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The BeginInit and EndInit pairs around the settings batch changes to each editor's
        /// Properties until the layout is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_KeepHighQuality = new CheckEdit();
            this.cb_DownloadSeepUp = new CheckEdit();
            this.cb_SaveInOneDirectory = new CheckEdit();
            this.cb_FirstMianPic = new CheckEdit();
            this.cb_SellProperyPic = new CheckEdit();
            ((ISupportInitialize)(this.cb_KeepHighQuality.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_DownloadSeepUp.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_SaveInOneDirectory.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_FirstMianPic.Properties)).BeginInit();
            ((ISupportInitialize)(this.cb_SellProperyPic.Properties)).BeginInit();
            this.SuspendLayout();
            this.cb_KeepHighQuality.Location = new System.Drawing.Point(7, 20);
            this.cb_KeepHighQuality.Name = "cb_KeepHighQuality";
            this.cb_KeepHighQuality.Properties.Caption = "采集清晰大图";
            this.cb_KeepHighQuality.Size = new System.Drawing.Size(247, 19);
            this.cb_KeepHighQuality.TabIndex = 0;
            this.cb_DownloadSeepUp.Location = new System.Drawing.Point(7, 50);
            this.cb_DownloadSeepUp.Name = "cb_DownloadSeepUp";
            this.cb_DownloadSeepUp.Properties.Caption = "下载加速";
            this.cb_DownloadSeepUp.Size = new System.Drawing.Size(247, 19);
            this.cb_DownloadSeepUp.TabIndex = 1;
            this.cb_SaveInOneDirectory.Location = new System.Drawing.Point(7, 80);
            this.cb_SaveInOneDirectory.Name = "cb_SaveInOneDirectory";
            this.cb_SaveInOneDirectory.Properties.Caption = "保存到同一文件夹";
            this.cb_SaveInOneDirectory.Size = new System.Drawing.Size(247, 19);
            this.cb_SaveInOneDirectory.TabIndex = 2;
            this.cb_FirstMianPic.Location = new System.Drawing.Point(7, 110);
            this.cb_FirstMianPic.Name = "cb_FirstMianPic";
            this.cb_FirstMianPic.Properties.Caption = "采集首图";
            this.cb_FirstMianPic.Size = new System.Drawing.Size(247, 19);
            this.cb_FirstMianPic.TabIndex = 3;
            this.cb_SellProperyPic.Location = new System.Drawing.Point(7, 140);
            this.cb_SellProperyPic.Name = "cb_SellProperyPic";
            this.cb_SellProperyPic.Properties.Caption = "采集宝贝属性图";
            this.cb_SellProperyPic.Size = new System.Drawing.Size(247, 19);
            this.cb_SellProperyPic.TabIndex = 4;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cb_SellProperyPic);
            this.Controls.Add(this.cb_FirstMianPic);
            this.Controls.Add(this.cb_SaveInOneDirectory);
            this.Controls.Add(this.cb_DownloadSeepUp);
            this.Controls.Add(this.cb_KeepHighQuality);
            this.Name = "PicSetUcl";
            this.Size = new System.Drawing.Size(260, 285);
            ((ISupportInitialize)(this.cb_KeepHighQuality.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_DownloadSeepUp.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_SaveInOneDirectory.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_FirstMianPic.Properties)).EndInit();
            ((ISupportInitialize)(this.cb_SellProperyPic.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 采集清晰大图
        /// </summary>
        public bool KeepHighQuality
        {
            // Valid right after construction, since InitializeComponent has already created the
            // box.
            get { return this.cb_KeepHighQuality.Checked; }
            set { this.cb_KeepHighQuality.Checked = value; }
        }

        /// <summary>
        /// 下载加速
        /// </summary>
        public bool DownloadSeepUp
        {
            get { return this.cb_DownloadSeepUp.Checked; }
            set { this.cb_DownloadSeepUp.Checked = value; }
        }

        /// <summary>
        /// 保存到同一文件夹
        /// </summary>
        public bool SaveInOneDirectory
        {
            get { return this.cb_SaveInOneDirectory.Checked; }
            set { this.cb_SaveInOneDirectory.Checked = value; }
        }

        /// <summary>
        /// 采集首图
        /// </summary>
        public bool FirstMianPic
        {
            get { return this.cb_FirstMianPic.Checked; }
            set { this.cb_FirstMianPic.Checked = value; }
        }

        /// <summary>
        /// 采集宝贝属性图
        /// </summary>
        public bool SellProperyPic
        {
            get { return this.cb_SellProperyPic.Checked; }
            set { this.cb_SellProperyPic.Checked = value; }
        }
    }
}
