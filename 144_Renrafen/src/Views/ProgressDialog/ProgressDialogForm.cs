/*
 * A modal progress dialog that a worker thread can update and close at any time, even before the
 * dialog has been shown. A close request is recorded under a lock. InitialAndShowUseDialog skips
 * showing when a request is already recorded, and the Shown handler closes the dialog when the
 * request arrived between that check and the window appearing. Updates go to the UI thread through
 * RunOnUi.
 */
namespace Views.ProgressDialog
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 系统基础数据更新进度窗口：显示当前更新的数据类型和进度，更新结束时由展示器关闭
    /// </summary>
    internal class ProgressDialogForm : XtraForm, IProgressDialogView, IViewBase
    {
        private PictureBox pictureBackground;
        private Label labelInfo;
        private ProgressBar progressBar;
        private readonly object closeLock = new object();
        /// <summary>
        /// Only ever set to true, so once a close has been requested this instance will not be
        /// shown again.
        /// </summary>
        private bool closeRequested;

        public ProgressDialogForm()
        {
            this.InitializeComponent();
            this.Shown += new EventHandler(this.OnShown);
        }

        public Presenters.Finish.IFinishPresenter Presenter { get; set; }

        /// <summary>
        /// 显示窗口（模式），背景图片不存在时不显示图片；更新已结束时不再显示
        /// </summary>
        public void InitialAndShowUseDialog(string imagePath)
        {
            // The image is set before the check, so it is loaded even when the dialog is then not
            // shown.
            this.SetImage(imagePath);
            lock (this.closeLock)
            {
                if (this.closeRequested)
                {
                    return;
                }
            }
            // Blocks until the dialog closes. The lock is released before this call; holding it
            // here would keep CloseView waiting for the whole dialog.
            this.ShowDialog();
        }

        /// <summary>
        /// curType：1 系统数据，2 挂靠在系统数据上的数据；curIndex 从 1 开始
        /// </summary>
        public void SetCurProgressInfo(string curTypeName, int loadedCount, int totalCount, int curIndex, int curType, string imagePath)
        {
            this.RunOnUi(delegate
            {
                this.labelInfo.Text = "正在更新" + curTypeName + "（" + curIndex + "）";
                this.progressBar.Maximum = totalCount > 0 ? totalCount : 1;
                // Clamped like the item bar: loadedCount is kept between 0 and Maximum, and a zero
                // total gives a maximum of 1.
                this.progressBar.Value = loadedCount < 0 ? 0 : (loadedCount > this.progressBar.Maximum ? this.progressBar.Maximum : loadedCount);
            });
        }

        /// <summary>
        /// 关闭窗口（可在更新线程中调用，也可在窗口显示之前调用）
        /// </summary>
        public void CloseView()
        {
            lock (this.closeLock)
            {
                this.closeRequested = true;
            }
            this.RunOnUi(delegate
            {
                // Only a visible form is closed here; a form that is not yet visible is closed by
                // OnShown instead.
                if (this.Visible)
                {
                    this.Close();
                }
            });
        }

        private void OnShown(object sender, EventArgs e)
        {
            lock (this.closeLock)
            {
                if (this.closeRequested)
                {
                    // Catches a CloseView that came after the show check but before the window
                    // appeared.
                    this.Close();
                }
            }
        }

        private void SetImage(string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath))
            {
                return;
            }
            // Relative paths are resolved against the application directory; an absolute imagePath
            // replaces it, as Path.Combine does.
            string file = Path.Combine(AppConfig.CurrentDomainDirectory, imagePath);
            if (File.Exists(file))
            {
                this.pictureBackground.Image = Image.FromFile(file);
            }
        }

        private void RunOnUi(MethodInvoker action)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                // Posted without waiting, so a worker calling CloseView continues before the
                // dialog has actually closed.
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void InitializeComponent()
        {
            this.pictureBackground = new PictureBox();
            this.labelInfo = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();

            this.pictureBackground.Location = new Point(0, 0);
            this.pictureBackground.Size = new Size(420, 120);
            this.pictureBackground.SizeMode = PictureBoxSizeMode.StretchImage;

            this.labelInfo.Location = new Point(12, 130);
            this.labelInfo.Size = new Size(396, 20);
            this.labelInfo.Text = "正在更新基础数据";

            this.progressBar.Location = new Point(12, 156);
            this.progressBar.Size = new Size(396, 20);

            this.ClientSize = new Size(420, 190);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBackground);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "更新基础数据";
            this.ResumeLayout(false);
        }
    }
}
