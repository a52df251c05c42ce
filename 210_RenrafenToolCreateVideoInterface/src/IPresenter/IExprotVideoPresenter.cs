/*
 * Presenter contract for the export result: Start receives a message, then the user restarts or
 * goes back a step.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 视频导出结果表现层接口
    /// </summary>
    public interface IExprotVideoPresenter : IPresenterBase
    {
        void Start(string message);

        void OnRestart();

        void OnBeforeStep();
    }
}
