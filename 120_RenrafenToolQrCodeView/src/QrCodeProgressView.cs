/*
 * Shows a modeless progress window while QR codes are made in a batch. The presenter calls
 * ShowView, then InitialProgressBar with the total, then SetProgressBar as items finish. Once
 * successes plus failures reach the total, the window hides itself. A user close only hides it, so
 * the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.Tool.QrCode.IView;
using Renrafen.Tool.QrCode.ViewEntity;

namespace Renrafen.Tool.QrCode.View
{
    /// <summary>
    /// 批量生成二维码的进度窗口：全部生成后自动隐藏（视图只创建一次，窗口不关闭只隐藏）
    /// </summary>
    public class QrCodeProgressView : XtraForm, IQrCodeProgressView
    {
        private LabelControl lblInfo;
        private ProgressBar pbProgress;
        private LabelControl lblCount;

        private IQrCodeProgressPresenter _presenter;

        public QrCodeProgressView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.pbProgress = new ProgressBar();
            this.lblCount = new LabelControl();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(20, 20);
            this.lblInfo.Size = new Size(400, 20);
            this.lblInfo.Text = "正在生成二维码，请稍候...";

            this.pbProgress.Location = new Point(20, 48);
            this.pbProgress.Size = new Size(400, 22);

            this.lblCount.Location = new Point(20, 80);
            this.lblCount.Size = new Size(400, 20);

            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblCount);
            this.ClientSize = new Size(440, 116);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "生成二维码";
            this.Name = "QrCodeProgressView";
            this.FormClosing += new FormClosingEventHandler(this.QrCodeProgressView_FormClosing);
            this.ResumeLayout(false);
        }

        #region IQrCodeProgressView 成员

        public void ShowView(IQrCodeProgressPresenter presenter)
        {
            _presenter = presenter;
            this.Show();
        }

        public void InitialProgressBar(CreateQRCodeViewEntity viewEntity)
        {
            // A negative total is clamped to zero, because ProgressBar rejects a Maximum below its
            // Minimum of 0.
            this.pbProgress.Maximum = Math.Max(viewEntity.TotalCount, 0);
            this.pbProgress.Value = 0;
            this.lblCount.Text = "共" + viewEntity.TotalCount + "个商品";
        }

        public void SetProgressBar(CreateQRCodeViewEntity viewEntity)
        {
            int done = viewEntity.SuccessCount + viewEntity.FailCount;
            // Clamped to 0..Maximum; with a total of 10, 7 successes and 3 failures give 10, and
            // any overshoot also sets 10.
            this.pbProgress.Value = Math.Max(0, Math.Min(done, this.pbProgress.Maximum));
            this.lblCount.Text = "共" + viewEntity.TotalCount + "个商品，成功" + viewEntity.SuccessCount + "个，失败" + viewEntity.FailCount + "个";
            if (done >= viewEntity.TotalCount)
            {
                this.Hide();
            }
        }

        #endregion

        private void QrCodeProgressView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only user closes become a hide; other close reasons, such as application shutdown,
            // still close the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
