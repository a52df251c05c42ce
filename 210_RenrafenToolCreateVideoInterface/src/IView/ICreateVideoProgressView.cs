/*
 * Declares the video creation progress view: ShowView receives the presenter directly,
 * InitialProgressBar takes the maximum and SetProgressBar the current value.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 制作视频进度界面接口
    /// </summary>
    public interface ICreateVideoProgressView : IViewBase
    {
        void ShowView(ICreateVideoDetailsPresenter presenter);

        void InitialProgressBar(int maxValue);

        void SetProgressBar(int value);
    }
}
