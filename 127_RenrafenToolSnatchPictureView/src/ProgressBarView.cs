/*
 * A progress page that passes task setup and progress updates straight to one embedded progress
 * bar, and puts itself into the tool's host view when shown. InitialView hands over the task text
 * with the max and min range, and SetCurrentProgress hands over each later value and message
 * unchanged; the presenter property is only stored here.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.CommOperate.Common;
using Renrafen.Tool.SnatchPicture.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.SnatchPicture.View
{
    /// <summary>
    /// 进度条页面（下载商品详情、导出图片时显示）
    /// </summary>
    public class ProgressBarView : XtraUserControl, IProgressBarView, IViewBase
    {
        private RenrafenProgressBar renrafenProgressBar;

        public ProgressBarView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.renrafenProgressBar = new RenrafenProgressBar();
            this.SuspendLayout();
            this.renrafenProgressBar.Location = new Point(20, 40);
            this.renrafenProgressBar.Size = new Size(620, 90);
            this.Controls.Add(this.renrafenProgressBar);
            this.Name = "ProgressBarView";
            this.Size = new Size(660, 170);
            this.ResumeLayout(false);
        }

        #region IProgressBarView 成员

        public IProgressBarPresenter ProgressBarPresenter { get; set; }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this.renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void ShowView()
        {
            // The host view is looked up by tool code on every call, and if none is registered
            // ShowView does nothing, so the page is never shown.
            ToolViewBase toolView = ToolInfo.GetToolView(CommonData.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        #endregion
    }
}
