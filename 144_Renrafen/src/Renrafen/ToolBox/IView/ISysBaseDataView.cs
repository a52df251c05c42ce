/*
 * View contract for a progress dialog for system base data, driven by an ISysBaseDataPresenter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// SetCurProgressInfo drives two bars, a main bar and a current-task bar, each given as a max
    /// and a current value, for example 3 of 10 on the main bar and 50 of 200 on the task bar;
    /// InitialAndShowUseDialog opens the dialog and CloseView ends it.
    /// </summary>
    interface ISysBaseDataView : IViewBase
    {
        /// <summary>
        ///相应的视图模型
        /// </summary>
        ISysBaseDataPresenter Presenter { get; set; }

        /// <summary>
        /// 展示对话框
        /// </summary>
        void InitialAndShowUseDialog(string taskInfo);

        /// <summary>
        /// 设置当前的进度条信息
        /// </summary>
        void SetCurProgressInfo(string curProgressInfo, int maxValueForMainBar, int curValueForMainBar,
            int maxValueForCurTaskInfo, int curValueForCurTaskInfo, string taskInfo);

        /// <summary>
        /// 关闭对话框
        /// </summary>
        void CloseView();
    }
}
