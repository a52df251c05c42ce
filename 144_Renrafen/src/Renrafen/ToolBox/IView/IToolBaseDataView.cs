/*
 * View contract for a progress dialog for tool base data, driven by an IToolBaseDataPresenter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// Each SetCurProgressInfo call sets both bars at once, so a caller passes the main bar's max
    /// and current value, for example 10 and 4, along with the task bar's pair and the step and
    /// task text; CloseView ends the dialog that InitialAndShowUseDialog opened.
    /// </summary>
    interface IToolBaseDataView :IViewBase
    {
        /// <summary>
        ///相应的视图模型
        /// </summary>
        IToolBaseDataPresenter Presenter { get; set; }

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
