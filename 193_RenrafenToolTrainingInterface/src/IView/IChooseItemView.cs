/*
 * Contract for the training tool's tutorial page: a settable presenter plus ShowView to place the
 * page in the tool.
 */
using Renrafen.Tool.Training.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Training.IView
{
    /// <summary>
    /// 视频教程页面视图接口
    /// </summary>
    public interface IChooseItemView : IViewBase
    {
        IChooseItemPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
