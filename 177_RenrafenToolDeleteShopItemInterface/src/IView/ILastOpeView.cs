/*
 * Contract for the page shown after an interrupted run: the presenter is set on LastOpePresenter,
 * and ShowView displays the page in the tool.
 */
using Renrafen.Tool.DeleteShopItem.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IView
{
    /// <summary>
    /// 上次操作中断视图接口
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        ILastOpePresenter LastOpePresenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();
    }
}
