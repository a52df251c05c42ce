/*
 * Describes the page shown when a previous operation was left unfinished, displaying the name of
 * the step that was reached.
 */
using Renrafen.Tool.ShopCopy.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IView
{
    /// <summary>
    /// 上次操作未完成页面
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        /// <summary>
        /// The paired presenter, whose OnContinue and OnRestart are the two ways to leave this
        /// page.
        /// </summary>
        ILastOpePresenter LastOpePresenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        /// <param name="lastStepName">上次操作到的步骤</param>
        void ShowView(string lastStepName);
    }
}
