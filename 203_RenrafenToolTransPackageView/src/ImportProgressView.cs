/*
 * Shows a package import's progress as a task label, a progress bar and a progress text.
 * InitialAndShow draws the first values and then places the page in the tool view chosen by
 * ToolCode. ShowCurrentProgress is then called again as the import runs. When it is called from a
 * worker thread, it posts itself to the UI thread and returns at once. The values it receives are
 * clamped into the bar's range before they are set, so odd counts from the import do not throw.
 * ToolCode starts as the transfer tool's code and can be changed by another tool that shares this
 * page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.TransPackage.Common;
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.Tool.TransPackage.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.TransPackage.View
{
    /// <summary>
    /// 导入数据包的进度
    /// </summary>
    public class ImportProgressView : XtraUserControl, IImportProgressView
    {
        private LabelControl lblTask;
        private ProgressBar progressBar;
        private LabelControl lblProgress;

        public ImportProgressView()
        {
            InitializeComponent();
            // Defaults to the code set through CommonData.Initial. If that has not run yet, it
            // stays empty and ToolInfo gets an empty code.
            this.ToolCode = CommonData.ToolCode;
        }

        private void InitializeComponent()
        {
            this.lblTask = new LabelControl();
            this.progressBar = new ProgressBar();
            this.lblProgress = new LabelControl();
            this.SuspendLayout();

            this.lblTask.Location = new Point(20, 30);
            this.lblTask.Size = new Size(620, 20);

            this.progressBar.Location = new Point(20, 60);
            this.progressBar.Size = new Size(620, 22);

            this.lblProgress.Location = new Point(20, 92);
            this.lblProgress.Size = new Size(620, 20);

            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Name = "ImportProgressView";
            this.Size = new Size(660, 130);
            this.ResumeLayout(false);
        }

        #region IImportProgressView 成员

        public IImportProgressPresenter Presenter { get; set; }

        /// <summary>
        /// 显示本页面的工具：默认是转包工具，共用本页面的工具（上传到淘宝）设为它自己的编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 初始化并在工具中显示进度
        /// </summary>
        public void InitialAndShow(ProgressBarViewEntity viewEntity)
        {
            // The values are drawn before the page is shown, so it never appears with stale or
            // empty text.
            ShowCurrentProgress(viewEntity);
            ToolViewBase toolView = ToolInfo.GetToolView(this.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 显示当前进度；导入在后台线程进行，从那里调用时转到界面线程
        /// </summary>
        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // The import reports from a worker thread, and controls may only be touched on the
            // thread that created them.
            if (this.InvokeRequired)
            {
                // BeginInvoke does not wait, so the worker goes on while the UI updates. The same
                // viewEntity object is read later on the UI thread.
                this.BeginInvoke(new Action<ProgressBarViewEntity>(ShowCurrentProgress), viewEntity);
                return;
            }
            // Maximum is at least 1. For example, a MaxValue of 0 gives 1.
            this.progressBar.Maximum = Math.Max(viewEntity.MaxValue, 1);
            // Value is clamped to between 0 and Maximum, since ProgressBar throws outside its
            // range. With Maximum 50, a CurValue of 60 gives 50 and a CurValue of -3 gives 0.
            this.progressBar.Value = Math.Min(Math.Max(viewEntity.CurValue, 0), this.progressBar.Maximum);
            // A null or empty TaskInfo keeps the previous task text, so progress-only updates need
            // not repeat it.
            if (!string.IsNullOrEmpty(viewEntity.TaskInfo))
            {
                this.lblTask.Text = viewEntity.TaskInfo;
            }
            // The progress text is always replaced, even with null or empty.
            this.lblProgress.Text = viewEntity.ProgressInfo;
        }

        #endregion
    }
}
