/*
 * Usage notes page of the picture snatching tool. ShowView displays it, and its presenter is
 * assigned from outside.
 */
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 使用须知页面
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        IWarningInfoPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
