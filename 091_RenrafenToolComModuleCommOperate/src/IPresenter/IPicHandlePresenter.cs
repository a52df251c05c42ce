/*
 * Declares a picture step presenter with parameterless start, restart, previous and next members
 * plus TransferUrl, all returning void.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.IPresenter
{
    /// <summary>
    /// 图片处理Presenter接口
    /// </summary>
    public interface IPicHandlePresenter : ICommonPresenterBase
    {
        void Start();

        void OnRestart();

        void OnBeforeStep();

        void OnNext();

        /// <summary>
        /// 未做水印但需要，转原图路径
        /// </summary>
        void TransferUrl();
    }
}
