using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IView
{
    /// <summary>
    /// 存在操作数据提示页面接口
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
