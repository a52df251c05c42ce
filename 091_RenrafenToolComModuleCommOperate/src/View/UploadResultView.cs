/*
 * Wizard page for the upload step. It hosts the upload control handed to ShowView and displays
 * itself in the tool window found by the presenter's ToolCode. The presenter toggles reupload,
 * stop and restart through setters that marshal onto the UI thread when called from elsewhere. The
 * reupload button goes through the public ReUpload, so a click and a direct call follow the same
 * path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.Tool.ComModule.CommOperate.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.CommOperate.View
{
    /// <summary>
    /// 上传结果页面：放上传模块（Upload）的上传页面，上传结束后可以重新上传失败的商品或重新开始。
    /// </summary>
    public class UploadResultView : XtraUserControl, IUploadResultView
    {
        private LabelControl lblMessage;
        private Panel plUploadView;
        private SimpleButton btnReupload;
        private SimpleButton btnStop;
        private SimpleButton btnRestart;

        public UploadResultView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new LabelControl();
            this.plUploadView = new Panel();
            this.btnReupload = new SimpleButton();
            this.btnStop = new SimpleButton();
            this.btnRestart = new SimpleButton();
            this.SuspendLayout();

            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Height = 24;
            this.lblMessage.Text = "正在上传商品到淘宝店铺，请稍候。";

            this.plUploadView.Dock = DockStyle.Fill;

            Panel plButtons = new Panel();
            plButtons.Dock = DockStyle.Bottom;
            plButtons.Height = 40;

            this.btnReupload.Location = new Point(300, 7);
            this.btnReupload.Size = new Size(130, 26);
            this.btnReupload.Text = "重新上传失败的商品";
            this.btnReupload.Click += new EventHandler(this.btnReupload_Click);

            this.btnStop.Location = new Point(440, 7);
            this.btnStop.Size = new Size(80, 26);
            this.btnStop.Text = "停止";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);

            this.btnRestart.Location = new Point(530, 7);
            this.btnRestart.Size = new Size(80, 26);
            this.btnRestart.Text = "重新开始";
            this.btnRestart.Click += new EventHandler(this.btnRestart_Click);

            plButtons.Controls.Add(this.btnReupload);
            plButtons.Controls.Add(this.btnStop);
            plButtons.Controls.Add(this.btnRestart);

            this.Controls.Add(this.plUploadView);
            this.Controls.Add(plButtons);
            this.Controls.Add(this.lblMessage);
            this.Name = "UploadResultView";
            this.Size = new Size(700, 450);
            this.ResumeLayout(false);
        }

        #region IUploadResultView 成员

        public IUploadResultPresenter Presenter { get; set; }

        /// <summary>
        /// 放入上传页面并在工具中显示
        /// </summary>
        public void ShowView(UserControl uploadView)
        {
            // The previous upload control is removed first, and a null uploadView just leaves the
            // panel empty. The page is still displayed in that case.
            this.plUploadView.Controls.Clear();
            if (uploadView != null)
            {
                uploadView.Dock = DockStyle.Fill;
                this.plUploadView.Controls.Add(uploadView);
            }
            ToolViewBase toolView = ToolInfo.GetToolView(this.Presenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// Enables or disables reupload and restart together; stop is left unchanged.
        /// </summary>
        public void SetBtnEnabled(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetBtnEnabled), enable);
                return;
            }
            this.btnReupload.Enabled = enable;
            this.btnRestart.Enabled = enable;
        }

        /// <summary>
        /// 重新上传失败的商品
        /// </summary>
        public void ReUpload()
        {
            // Shared by the button handler, so a click and a direct call reach the presenter's
            // Reupload the same way.
            this.Presenter.Reupload();
        }

        public void SetReuploadEnabled(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetReuploadEnabled), enable);
                return;
            }
            // Touches only reupload, unlike SetBtnEnabled, which also changes restart.
            this.btnReupload.Enabled = enable;
        }

        public void SetReuploadVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetReuploadVisible), visible);
                return;
            }
            // Reupload and stop are shown as opposites: making reupload visible hides stop, and
            // hiding it shows stop.
            this.btnReupload.Visible = visible;
            this.btnStop.Visible = !visible;
        }

        public void SetRestartVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetRestartVisible), visible);
                return;
            }
            this.btnRestart.Visible = visible;
        }

        public void IsPaipaiChange(bool _isPaipai)
        {
            // true selects the first message; false restores the message set in
            // InitializeComponent.
            this.lblMessage.Text = _isPaipai ? "正在上传商品到拍拍店铺，请稍候。" : "正在上传商品到淘宝店铺，请稍候。";
        }

        #endregion

        private void btnReupload_Click(object sender, EventArgs e)
        {
            ReUpload();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.Presenter.OnStop();
        }

        private void btnRestart_Click(object sender, EventArgs e)
        {
            this.Presenter.Restart();
        }
    }
}
