namespace Renrafen.Tool.SpacePictureClear.View
{
    partial class LastOpeView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkAutoContinue = new System.Windows.Forms.CheckBox();
            this.btnContinue = new DevExpress.XtraEditors.SimpleButton();
            this.btnRestart = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(30, 30);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(600, 40);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "您上次的操作还没有完成，可以继续上次的操作，也可以重新开始。";
            // 
            // chkAutoContinue
            // 
            this.chkAutoContinue.AutoSize = true;
            this.chkAutoContinue.Location = new System.Drawing.Point(30, 80);
            this.chkAutoContinue.Name = "chkAutoContinue";
            this.chkAutoContinue.TabIndex = 1;
            this.chkAutoContinue.Text = "以后自动继续上次的操作";
            this.chkAutoContinue.UseVisualStyleBackColor = true;
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(30, 110);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(100, 23);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "继续上次操作";
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(150, 110);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(100, 23);
            this.btnRestart.TabIndex = 3;
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // LastOpeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRestart);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.chkAutoContinue);
            this.Controls.Add(this.lblInfo);
            this.Name = "LastOpeView";
            this.Size = new System.Drawing.Size(965, 600);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.CheckBox chkAutoContinue;
        private DevExpress.XtraEditors.SimpleButton btnContinue;
        private DevExpress.XtraEditors.SimpleButton btnRestart;
    }
}
