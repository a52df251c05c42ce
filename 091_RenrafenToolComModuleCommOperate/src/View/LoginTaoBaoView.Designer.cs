namespace Renrafen.Tool.ComModule.CommOperate.View
{
    partial class LoginTaoBaoView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser1 = new NetDimension.NanUI.WebBrowserControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlSChkSel = new System.Windows.Forms.Panel();
            this.chkMobilePic = new System.Windows.Forms.CheckBox();
            this.chkConPic = new System.Windows.Forms.CheckBox();
            this.chkAttPic = new System.Windows.Forms.CheckBox();
            this.chkMPic = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.palUploadMsg = new System.Windows.Forms.Panel();
            this.lblUploadMsg = new System.Windows.Forms.Label();
            this.pnlSChkSel.SuspendLayout();
            this.palUploadMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.NavigateUrl = "about:blank";
            this.webBrowser1.Size = new System.Drawing.Size(363, 354);
            this.webBrowser1.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pnlSChkSel
            // 
            this.pnlSChkSel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlSChkSel.Controls.Add(this.palUploadMsg);
            this.pnlSChkSel.Controls.Add(this.chkMobilePic);
            this.pnlSChkSel.Controls.Add(this.chkConPic);
            this.pnlSChkSel.Controls.Add(this.chkAttPic);
            this.pnlSChkSel.Controls.Add(this.chkMPic);
            this.pnlSChkSel.Controls.Add(this.label15);
            this.pnlSChkSel.Location = new System.Drawing.Point(0, 360);
            this.pnlSChkSel.Name = "pnlSChkSel";
            this.pnlSChkSel.Size = new System.Drawing.Size(363, 50);
            this.pnlSChkSel.TabIndex = 55;
            // 
            // chkMobilePic
            // 
            this.chkMobilePic.AutoSize = true;
            this.chkMobilePic.Checked = true;
            this.chkMobilePic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMobilePic.Location = new System.Drawing.Point(264, 25);
            this.chkMobilePic.Name = "chkMobilePic";
            this.chkMobilePic.Size = new System.Drawing.Size(86, 18);
            this.chkMobilePic.TabIndex = 58;
            this.chkMobilePic.Text = "手机详情图";
            this.chkMobilePic.UseVisualStyleBackColor = true;
            // 
            // chkConPic
            // 
            this.chkConPic.AutoSize = true;
            this.chkConPic.Checked = true;
            this.chkConPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkConPic.Location = new System.Drawing.Point(190, 25);
            this.chkConPic.Name = "chkConPic";
            this.chkConPic.Size = new System.Drawing.Size(62, 18);
            this.chkConPic.TabIndex = 57;
            this.chkConPic.Text = "描述图";
            this.chkConPic.UseVisualStyleBackColor = true;
            // 
            // chkAttPic
            // 
            this.chkAttPic.AutoSize = true;
            this.chkAttPic.Checked = true;
            this.chkAttPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAttPic.Location = new System.Drawing.Point(116, 25);
            this.chkAttPic.Name = "chkAttPic";
            this.chkAttPic.Size = new System.Drawing.Size(62, 18);
            this.chkAttPic.TabIndex = 56;
            this.chkAttPic.Text = "属性图";
            this.chkAttPic.UseVisualStyleBackColor = true;
            // 
            // chkMPic
            // 
            this.chkMPic.AutoSize = true;
            this.chkMPic.Checked = true;
            this.chkMPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMPic.Location = new System.Drawing.Point(54, 25);
            this.chkMPic.Name = "chkMPic";
            this.chkMPic.Size = new System.Drawing.Size(50, 18);
            this.chkMPic.TabIndex = 55;
            this.chkMPic.Text = "主图";
            this.chkMPic.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(6, 4);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 18);
            this.label15.TabIndex = 54;
            this.label15.Text = "图盾检测范围选择：";
            // 
            // palUploadMsg
            // 
            this.palUploadMsg.Controls.Add(this.lblUploadMsg);
            this.palUploadMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palUploadMsg.Location = new System.Drawing.Point(0, 0);
            this.palUploadMsg.Name = "palUploadMsg";
            this.palUploadMsg.Size = new System.Drawing.Size(363, 50);
            this.palUploadMsg.TabIndex = 56;
            this.palUploadMsg.Visible = false;
            // 
            // lblUploadMsg
            // 
            this.lblUploadMsg.AutoSize = true;
            this.lblUploadMsg.ForeColor = System.Drawing.Color.Red;
            this.lblUploadMsg.Location = new System.Drawing.Point(39, 16);
            this.lblUploadMsg.Name = "lblUploadMsg";
            this.lblUploadMsg.Size = new System.Drawing.Size(143, 14);
            this.lblUploadMsg.TabIndex = 0;
            this.lblUploadMsg.Text = "提示：图盾检测需要登陆.";
            // 
            // LoginTaoBaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 408);
            this.Controls.Add(this.pnlSChkSel);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginTaoBaoView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录淘宝店铺";
            this.Load += new System.EventHandler(this.LoginView_Load);
            this.pnlSChkSel.ResumeLayout(false);
            this.pnlSChkSel.PerformLayout();
            this.palUploadMsg.ResumeLayout(false);
            this.palUploadMsg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NetDimension.NanUI.WebBrowserControl webBrowser1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel pnlSChkSel;
        private System.Windows.Forms.CheckBox chkConPic;
        private System.Windows.Forms.CheckBox chkAttPic;
        private System.Windows.Forms.CheckBox chkMPic;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox chkMobilePic;
        private System.Windows.Forms.Panel palUploadMsg;
        private System.Windows.Forms.Label lblUploadMsg;
    }
}
