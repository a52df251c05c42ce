/*
 * View contract for a user control that shows one progress bar per tool being downloaded or
 * upgraded, with each bar keyed by its tool code.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.View.MainViewUC;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// The toolCode passed to AddDownOrUpgradeProgressBar is the key that SetDownOrUpgradeProgress
    /// and RemoveProgressBar later use to find the same bar; SetDownOrUpgradeProgress takes a max
    /// and a current value, for example 100 and 40 for a bar 40% full, along with text for the
    /// current step and the task, and ToUserControl exposes the control so another form can host
    /// it.
    /// </summary>
    interface IDownOrUpgradeToolView:IViewBase
    {
         /// <summary>
        ///对应的logic
        /// </summary>
        IDownOrUpgradeToolPresenter Presenter { get; set; }

        /// <summary>
        /// 获取对应的UserControl
        /// </summary>
        /// <returns></returns>
        UserControl ToUserControl();

        /// <summary>
        /// 新增一个下载或更新工具的进度条
        /// </summary>
        void AddDownOrUpgradeProgressBar(string toolCode,string toolName,string taskInfo);

        /// <summary>
        /// 移除所有工具下载或更新进度条
        /// </summary>
        void RemoveAllProgressBar();

        /// <summary>
        /// 移除指定的工具下载或更新进度条
        /// </summary>
        void RemoveProgressBar(string toolCode);

        /// <summary>
        /// 设置进度条的进度
        /// </summary>
        void SetDownOrUpgradeProgress(string toolCode,int maxValue, int curValue, string curProgressInfo,string taskInfo);
    }
}
