/*
 * Picture export page. Its presenter property is named in lower camel case, unlike the other
 * views, and ShowView displays it.
 */
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IView
{
    /// <summary>
    /// 导出图片页面
    /// </summary>
    public interface IExportPictureView : IViewBase
    {
        IExportPicturePresenter exportPicturePresenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();
    }
}
