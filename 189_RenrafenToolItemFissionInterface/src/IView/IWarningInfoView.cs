/*
 * Usage notes page of the item fission tool. ShowView displays it, and its presenter is assigned
 * from outside.
 */
using Renrafen.Tool.ItemFission.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ItemFission.IView
{
    /// <summary>
    /// 预警信息视图接口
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
