/*
 * View contract for the usage-notes page, which is displayed through ShowView and paired with an
 * IWarningInfoPresenter through Presenter.
 */
using Renrafen.Tool.QrCode.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IView
{
    /// <summary>
    /// 使用须知页面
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
