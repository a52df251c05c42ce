/*
 * Declares the page that offers to resume an unfinished transfer from a saved StepEnum step, or to
 * start over.
 */
using Renrafen.Tool.TransPackage.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IView
{
    /// <summary>
    /// 上次操作视图接口
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        /// <summary>
        /// The presenter that receives the user's choice.
        /// </summary>
        ILastOpePresenter Presenter { get; set; }

        /// <summary>
        /// 显示上次保存的步骤，让用户选择是否继续
        /// </summary>
        void ShowView(StepEnum step);
    }
}
