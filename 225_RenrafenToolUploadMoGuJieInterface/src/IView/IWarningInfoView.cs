/*
 * Contract for the usage notice page, shown through ShowView after its presenter is set.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.IView
{
    /// <summary>
    /// 使用须知页面
    /// </summary>
    public interface IWarningInfoView : IViewBase
    {
        IWarningInfoPresenter Presenter { get; set; }

        void ShowView();
    }
}
