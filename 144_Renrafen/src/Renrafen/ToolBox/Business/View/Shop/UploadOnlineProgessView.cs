/*
 * Marquee progress dialog with no control box, so only its two buttons end it; each button writes
 * a choice word into Tag and hides the form, which ends a modal ShowDialog without disposing the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Business.View.Shop
{
    /// <summary>
    /// 上架进度窗体：自动执行时由上架界面以对话框显示；用户的选择写在 Tag 里，
    /// "cancel" 为停止，"manualope" 为改为手动操作，其余为未选择
    /// </summary>
    internal class UploadOnlineProgessView : Form
    {
        #region 变量
        private Label lblInfo;
        private ProgressBar progressBar;
        private Button btnManualOpe;
        private Button btnCancel;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public UploadOnlineProgessView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Tag is never cleared in this class, so a choice stays until the caller resets it.
            this.Tag = "cancel";
            // Hiding ends ShowDialog; the form is kept for the next upload.
            this.Hide();
        }

        /// <summary>
        /// 手动操作
        /// </summary>
        private void btnManualOpe_Click(object sender, EventArgs e)
        {
            this.Tag = "manualope";
            this.Hide();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.progressBar = new ProgressBar();
            this.btnManualOpe = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(12, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "正在自动执行，请稍候……";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 40);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(330, 18);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // 
            // btnManualOpe
            // 
            this.btnManualOpe.Location = new Point(186, 70);
            this.btnManualOpe.Name = "btnManualOpe";
            this.btnManualOpe.Size = new Size(75, 23);
            this.btnManualOpe.Text = "手动操作";
            this.btnManualOpe.Click += new EventHandler(this.btnManualOpe_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(267, 70);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "停止";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // UploadOnlineProgessView
            // 
            this.ClientSize = new Size(354, 105);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnManualOpe);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "UploadOnlineProgessView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "上架";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
