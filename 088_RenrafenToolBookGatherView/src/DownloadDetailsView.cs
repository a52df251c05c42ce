/*
 * User control showing one progress bar for the download, convert and export steps, which call it
 * from worker threads. Every public method checks InvokeRequired. If the caller is on another
 * thread, the method re-calls itself on the UI thread through Invoke and returns. This way the bar
 * is only touched on the thread that owns it.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.BookGather.View
{
    /// <summary>
    /// 下载、转换、导出的进度（由各步骤的线程调用，在界面线程上显示）
    /// </summary>
    public class DownloadDetailsView : XtraUserControl, IDownloadDetailsView, IViewBase
    {
        /// <summary>
        /// Delegate types matching the InitialProgressBar overloads and ShowCurrentProgress, so
        /// those methods can be passed to Invoke together with their argument.
        /// </summary>
        private delegate void ViewEntityDel(ProgressBarViewEntity viewEntity);
        private delegate void MaxValueDel(int maxValue);

        private RenrafenProgressBar progressBar;

        public DownloadDetailsView()
        {
            this.progressBar = new RenrafenProgressBar();
            this.progressBar.Location = new Point(20, 40);
            this.progressBar.Size = new Size(620, 90);
            this.progressBar.Name = "progressBar";
            this.Controls.Add(this.progressBar);
            this.Name = "DownloadDetailsView";
            this.Size = new Size(660, 170);
        }

        public void ShowView()
        {
            if (this.InvokeRequired)
            {
                // Invoke is synchronous: the worker thread waits until the UI thread has displayed
                // the view.
                this.Invoke(new MethodInvoker(ShowView));
                return;
            }
            ToolViewDisplay.Display(this);
        }

        public void InitialProgressBar(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ViewEntityDel(InitialProgressBar), viewEntity);
                return;
            }
            // Resets the bar to zero with the entity's task text and maximum; CurValue is not used
            // here.
            this.progressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
        }

        public void InitialProgressBar(int maxValue)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MaxValueDel(InitialProgressBar), maxValue);
                return;
            }
            // Overload for callers that have only a count; the task text is fixed to the
            // download-detail message.
            this.progressBar.Initial("正在下载商品详情", maxValue, 0);
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ViewEntityDel(ShowCurrentProgress), viewEntity);
                return;
            }
            this.progressBar.SetCurrentProgress(viewEntity.MaxValue, viewEntity.CurValue, viewEntity.ProgressInfo, viewEntity.TaskInfo);
        }
    }
}
