/*
 * Declares the main image video export progress view: ShowView is handed the presenter,
 * InitialProgressBar the maximum and SetProgressBar the current value.
 */
using Renrafen.Tool.CreateVideo.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IView
{
    /// <summary>
    /// 导出主图视频进度界面接口
    /// </summary>
    public interface IExprotProgressView : IViewBase
    {
        void ShowView(IExprotProgressPresenter presenter);

        void InitialProgressBar(int maxValue);

        void SetProgressBar(int value);
    }
}
