using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SpacePictureClear.IPresenter
{
    /// <summary>
    /// 上次操作记录提示 Presenter接口
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示上次操作提示（设置了自动继续时直接继续）
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 继续上次操作
        /// </summary>
        void OnContinue();
    }
}
