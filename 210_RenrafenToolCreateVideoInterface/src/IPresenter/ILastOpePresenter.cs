/*
 * Presenter contract for an interrupted previous operation; unlike the book tool's version, Start
 * takes no step title.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.CreateVideo.IPresenter
{
    /// <summary>
    /// 上次操作中断表现层接口
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        void Start();

        void OnRestart();

        void OnContinue();
    }
}
