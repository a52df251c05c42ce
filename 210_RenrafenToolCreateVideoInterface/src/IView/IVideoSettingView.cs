/*
 * Declares the video setting view, which ShowView opens with the presenter that handles it.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 视频设置界面接口
    /// </summary>
    public interface IVideoSettingView : IViewBase
    {
        void ShowView(IVideoSettingPresenter presenter);
    }
}
