/*
 * Shows a caption, a message with a type counter, and an item progress bar, and accepts updates
 * from any thread.
 */
namespace Views.Progress
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 工具基础数据更新进度窗口：显示当前更新的数据类型及条目进度
    /// </summary>
    internal class ProgressForm : XtraForm, IProgressView, IViewBase
    {
        private Label labelInfo;
        private ProgressBar progressBar;

        public ProgressForm()
        {
            this.InitializeComponent();
        }

        public App.ToolDataLoading.IProgressPresenter Presenter { get; set; }

        public void SetCurProgressInfo(string message, int typeIndex, int typeCount, int itemIndex, int itemCount, string caption)
        {
            MethodInvoker action = delegate
            {
                if (!string.IsNullOrEmpty(caption))
                {
                    this.Text = caption;
                }
                this.labelInfo.Text = message + "（" + typeIndex + "/" + typeCount + "）";
                // A zero or negative item count becomes a maximum of 1, so the bar always has a
                // valid range.
                this.progressBar.Maximum = itemCount > 0 ? itemCount : 1;
                // The item index is clamped into 0 to Maximum, because ProgressBar rejects values
                // outside its range; for example, 12 of 10 shows 10 and -1 shows 0.
                this.progressBar.Value = itemIndex < 0 ? 0 : (itemIndex > this.progressBar.Maximum ? this.progressBar.Maximum : itemIndex);
            };
            // Before the handle exists the update runs directly on the calling thread; afterwards,
            // cross-thread calls are posted without waiting.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();

            this.labelInfo.Location = new Point(12, 12);
            this.labelInfo.Size = new Size(396, 20);

            this.progressBar.Location = new Point(12, 38);
            this.progressBar.Size = new Size(396, 20);

            this.ClientSize = new Size(420, 72);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "更新工具数据";
            this.ResumeLayout(false);
        }
    }
}
