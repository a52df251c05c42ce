/*
 * Contract for the notice page of the shop item deletion tool: a settable presenter, and ShowView
 * to display the page in the tool.
 */
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IView
{
    /// <summary>
    /// 警告信息视图接口
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
