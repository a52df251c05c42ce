namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class CheckUploadRepeatView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.renrafenProgressBar1 = new Renrafen.ToolBox.Controls.RenrafenProgressBar();
            this.btnStopCheckChk = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.renrafenProgressBar1.Location = new System.Drawing.Point(5, 6);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new System.Drawing.Size(371, 74);
            this.renrafenProgressBar1.TabIndex = 11;
            // 
            // btnStopCheckChk
            // 
            this.btnStopCheckChk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnStopCheckChk.Location = new System.Drawing.Point(126, 95);
            this.btnStopCheckChk.Name = "btnStopCheckChk";
            this.btnStopCheckChk.Size = new System.Drawing.Size(130, 32);
            this.btnStopCheckChk.TabIndex = 13;
            this.btnStopCheckChk.Text = "停止检测";
            this.btnStopCheckChk.Click += new System.EventHandler(this.btnStopCheckChk_Click);
            // 
            // CheckUploadRepeatView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 139);
            this.Controls.Add(this.btnStopCheckChk);
            this.Controls.Add(this.renrafenProgressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckUploadRepeatView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "重复商品检测";
            this.ResumeLayout(false);

        }

        #endregion

        private ToolBox.Controls.RenrafenProgressBar renrafenProgressBar1;
        private DevExpress.XtraEditors.SimpleButton btnStopCheckChk;
    }
}
