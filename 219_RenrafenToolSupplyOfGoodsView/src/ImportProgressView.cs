/*
 * Shows a title, a task line, a progress bar and a progress text during import, collection and
 * export, and places itself in the tool's tab when asked. Every update goes through
 * ShowCurrentProgress, which clamps the numbers so the bar accepts any input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.Tool.SupplyOfGoods.Common;
using Renrafen.Tool.SupplyOfGoods.IPresenter;
using Renrafen.Tool.SupplyOfGoods.IView;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SupplyOfGoods.View
{
    /// <summary>
    /// 导入、采集和导出的进度页面
    /// </summary>
    public class ImportProgressView : XtraUserControl, IImportProgressView
    {
        private LabelControl lblTitle;
        private LabelControl lblTask;
        private ProgressBar progressBar;
        private LabelControl lblProgress;

        public ImportProgressView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new LabelControl();
            this.lblTask = new LabelControl();
            this.progressBar = new ProgressBar();
            this.lblProgress = new LabelControl();
            this.SuspendLayout();

            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(600, 20);
            this.lblTask.Location = new Point(20, 50);
            this.lblTask.Size = new Size(600, 20);
            this.progressBar.Location = new Point(20, 80);
            this.progressBar.Size = new Size(600, 22);
            this.lblProgress.Location = new Point(20, 110);
            this.lblProgress.Size = new Size(600, 20);

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblTask);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblProgress);
            this.Name = "ImportProgressView";
            this.Size = new Size(660, 150);
            this.ResumeLayout(false);
        }

        public IImportProgressPresenter Presenter { get; set; }

        public void Intitial(ProgressBarViewEntity viewEntity)
        {
            ShowCurrentProgress(viewEntity);
        }

        public void ShowCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            this.lblTask.Text = viewEntity.TaskInfo;
            // Maximum is kept at 1 or more, so a total of 0 still gives a valid bar.
            this.progressBar.Maximum = Math.Max(viewEntity.MaxValue, 1);
            // Value is clamped into 0..Maximum after Maximum is set, e.g. CurValue 12 with
            // MaxValue 10 shows a full bar, and -3 shows an empty one.
            this.progressBar.Value = Math.Max(0, Math.Min(viewEntity.CurValue, this.progressBar.Maximum));
            this.lblProgress.Text = viewEntity.ProgressInfo;
        }

        public void InitialAndShow(ProgressBarViewEntity viewEntity)
        {
            ShowCurrentProgress(viewEntity);
            // The view is placed only if the tool's tab is found; otherwise only the controls are
            // updated.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// The title is separate from the progress data, so it stays the same across
        /// ShowCurrentProgress calls.
        /// </summary>
        public void SetTitle(string title)
        {
            this.lblTitle.Text = title;
        }
    }
}
