using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 使用须知页面接口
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
