namespace Renrafen.Tool.ComModule.TransDetail.View
{
    partial class ProgressBarWithCancelView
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
            this.renrafenProgressBar = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnCancelDownload = new DevExpress.XtraEditors.BaseButton();
            this.SuspendLayout();
            // 
            // renrafenProgressBar
            // 
            this.renrafenProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.renrafenProgressBar.Location = new System.Drawing.Point(18, 36);
            this.renrafenProgressBar.Name = "renrafenProgressBar";
            this.renrafenProgressBar.Size = new System.Drawing.Size(541, 74);
            this.renrafenProgressBar.TabIndex = 7;
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancelDownload.Location = new System.Drawing.Point(565, 61);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(72, 23);
            this.btnCancelDownload.TabIndex = 8;
            this.btnCancelDownload.Text = "取消";
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // ProgressBarWithCancelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancelDownload);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ProgressBarWithCancelView";
            this.Size = new System.Drawing.Size(656, 150);
            this.ResumeLayout(false);
        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenProgressBar renrafenProgressBar;
        private DevExpress.XtraEditors.BaseButton btnCancelDownload;
    }
}
