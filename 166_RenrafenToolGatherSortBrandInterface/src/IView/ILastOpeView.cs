using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IView
{
    /// <summary>
    /// 上次操作记录提示页面接口
    /// </summary>
    public interface ILastOpeView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        ILastOpePresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
