/*
 * Hosts one progress bar inside a user control that the tool's main view displays while items are
 * converted or uploaded. InitialProgressBar must be called before ShowCurrentProgress, because it
 * stores the maximum and task text that later updates fall back to when their entity leaves those
 * values unset.
 */
using System.Drawing;
using DevExpress.XtraEditors;
using Renrafen.Tool.Weidian.Common;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.Weidian.View
{
    /// <summary>
    /// 转换、上传宝贝时的进度页面
    /// </summary>
    public class VDProgressBarView : XtraUserControl, IVDProgressBarView
    {
        private RenrafenProgressBar progressBar;
        /// <summary>
        /// Task text from the last InitialProgressBar call. It stays empty until then and is used
        /// whenever an update carries no TaskInfo.
        /// </summary>
        private string _taskInfo = string.Empty;
        private int _maxValue;

        public VDProgressBarView()
        {
            this.progressBar = new RenrafenProgressBar();
            this.progressBar.Location = new Point(20, 40);
            this.progressBar.Size = new Size(600, 74);
            this.Controls.Add(this.progressBar);
            this.Name = "VDProgressBarView";
            this.Size = new Size(700, 450);
        }

        public void ShowView()
        {
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            _taskInfo = progressInfo;
            _maxValue = maxCount;
            this.progressBar.Initial(progressInfo, maxCount, 0);
        }

        /// <summary>
        /// 显示当前进度（最大值和任务说明没有给出时沿用初始化时的）
        /// </summary>
        public void ShowCurrentProgress(VDProgressBarViewEntity viewEntity)
        {
            // A MaxValue of 0 or less counts as not given. For example, after an initial maximum
            // of 50, an entity with MaxValue 0 and CurValue 10 shows 10 of 50.
            int maxValue = viewEntity.MaxValue > 0 ? viewEntity.MaxValue : _maxValue;
            string taskInfo = string.IsNullOrEmpty(viewEntity.TaskInfo) ? _taskInfo : viewEntity.TaskInfo;
            this.progressBar.SetCurrentProgress(maxValue, viewEntity.CurValue, viewEntity.ProgressInfo, taskInfo);
        }
    }
}
