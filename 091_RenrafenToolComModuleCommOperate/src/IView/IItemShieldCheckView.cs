/*
 * Check-result view that receives its keys as an IList<int>; its presenter property is named
 * ItemShieldCheckPresenter rather than Presenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.CommOperate.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IView
{
    /// <summary>
    /// 束搜批发中检测违禁词的视图规范
    /// </summary>
    public interface IItemShieldCheckView:IViewBase
    {
        /// <summary>
        /// 展示违禁词检测结果
        /// </summary>
        /// <param name="onlinekeyList"></param>
        void ShowItemShieldCheck(IList<int> onlinekeyList);

        IItemShieldCheckPresenter ItemShieldCheckPresenter { get; set; }
    }
}
