/*
 * Shows one caption label and one progress bar per tool code, stacked top-down in a scrolling
 * panel. Three dictionaries keyed by tool code hold each tool's label, bar and original caption.
 * Every add, remove and update goes through RunOnUi, so download threads can call these methods
 * directly. Adding a code that is already present is ignored. Updating or removing an unknown code
 * does nothing.
 */
namespace App.DownloadProgress
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Common;

    /// <summary>
    /// 工具下载/升级进度视图：每个正在下载或升级的工具一行（说明和进度条），以工具编码区分
    /// </summary>
    internal class DownloadView : XtraUserControl, IDownloadView, IViewBase
    {
        private FlowLayoutPanel panelBars;
        private Dictionary<string, Label> captions = new Dictionary<string, Label>();
        private Dictionary<string, ProgressBar> bars = new Dictionary<string, ProgressBar>();
        /// <summary>
        /// Holds the caption as first given, because progress updates overwrite the label text.
        /// SetDownOrUpgradeProgress rebuilds the label from this value, so the progress text never
        /// piles up.
        /// </summary>
        private Dictionary<string, string> titles = new Dictionary<string, string>();

        public DownloadView()
        {
            this.panelBars = new FlowLayoutPanel();
            this.panelBars.Dock = DockStyle.Fill;
            this.panelBars.FlowDirection = FlowDirection.TopDown;
            this.panelBars.WrapContents = false;
            this.panelBars.AutoScroll = true;
            this.Controls.Add(this.panelBars);
            this.Size = new Size(420, 300);
        }

        public Presenters.ToolDownload.IToolDownloadPresenter Presenter { get; set; }

        public UserControl ToUserControl()
        {
            return this;
        }

        /// <summary>
        /// 添加一个工具的进度条
        /// </summary>
        public void AddDownOrUpgradeProgressBar(string toolCode, string version, string caption)
        {
            this.RunOnUi(delegate
            {
                // A repeated code keeps its existing bar, and the new caption and version are
                // dropped.
                if (this.bars.ContainsKey(toolCode))
                {
                    return;
                }
                Label label = new Label();
                label.AutoSize = true;
                label.Text = caption;
                ProgressBar bar = new ProgressBar();
                bar.Width = 380;
                // The three dictionaries are always filled together and emptied together, so a key
                // found in bars is also present in captions and titles.
                this.captions[toolCode] = label;
                this.bars[toolCode] = bar;
                this.titles[toolCode] = caption;
                this.panelBars.Controls.Add(label);
                this.panelBars.Controls.Add(bar);
            });
        }

        public void RemoveAllProgressBar()
        {
            this.RunOnUi(delegate
            {
                this.panelBars.Controls.Clear();
                this.captions.Clear();
                this.bars.Clear();
                this.titles.Clear();
            });
        }

        public void RemoveProgressBar(string toolCode)
        {
            this.RunOnUi(delegate
            {
                if (!this.bars.ContainsKey(toolCode))
                {
                    return;
                }
                this.panelBars.Controls.Remove(this.captions[toolCode]);
                this.panelBars.Controls.Remove(this.bars[toolCode]);
                this.captions.Remove(toolCode);
                this.bars.Remove(toolCode);
                this.titles.Remove(toolCode);
            });
        }

        /// <summary>
        /// 设置一个工具的进度（参数顺序同 DownOrUpgradeProgressChangedEventHandler）
        /// </summary>
        public void SetDownOrUpgradeProgress(string toolCode, int maxValue, int curValue, string curProgressInfo, string taskInfo)
        {
            this.RunOnUi(delegate
            {
                if (!this.bars.ContainsKey(toolCode))
                {
                    return;
                }
                ProgressBar bar = this.bars[toolCode];
                // Maximum is set before Value so that the clamp below uses the new range. A
                // maxValue of 0 or less becomes 1.
                bar.Maximum = maxValue > 0 ? maxValue : 1;
                // Clamps into 0..Maximum so that setting Value cannot throw. With Maximum 100, 150
                // becomes 100 and -5 becomes 0.
                bar.Value = curValue < 0 ? 0 : (curValue > bar.Maximum ? bar.Maximum : curValue);
                // With title "Tool x", taskInfo "step" and curProgressInfo "3/10", the label reads
                // "Tool x step 3/10".
                this.captions[toolCode].Text = this.titles[toolCode] + " " + taskInfo + " " + curProgressInfo;
            });
        }

        /// <summary>
        /// 进度来自下载线程：控件已创建时转到界面线程执行
        /// </summary>
        private void RunOnUi(MethodInvoker action)
        {
            // Before the handle exists, the action runs synchronously on the calling thread. After
            // that, BeginInvoke queues it in order and returns without waiting.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
