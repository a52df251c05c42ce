/*
 * Declares the export result view, which ShowView opens with its presenter and the message to
 * display.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 视频导出结果界面接口
    /// </summary>
    public interface IExprotVideoView : IViewBase
    {
        void ShowView(IExprotVideoPresenter presenter, string message);
    }
}
