/*
 * Snatch condition settings page. ShowView opens it the first time, and ReShowView opens it when
 * the user comes back from a later step.
 */
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 抓取条件设置页面
    /// </summary>
    public interface IConditionsSettingView : IViewBase
    {
        IConditionsSettingPresenter ConditionsSettingPresenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 从后面的步骤返回时再显示页面
        /// </summary>
        void ReShowView();
    }
}
