/*
 * Contract for a progress-bar view: it is set up with a task caption and a min/max range, shown,
 * then moved along with a current value and a progress text.
 */
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 进度条页面
    /// </summary>
    public interface IProgressBarView : IViewBase
    {
        /// <summary>
        /// Presenter paired with this view, exposed with a setter so the two can be linked after
        /// the view is created.
        /// </summary>
        IProgressBarPresenter ProgressBarPresenter { get; set; }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 设置当前进度
        /// </summary>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
