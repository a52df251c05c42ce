using Renrafen.Tool.Snatch.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IView
{
    /// <summary>
    /// 信息页视图接口
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        /// <summary>
        /// 呈现器
        /// </summary>
        IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示视图
        /// </summary>
        void ShowView();
    }
}
