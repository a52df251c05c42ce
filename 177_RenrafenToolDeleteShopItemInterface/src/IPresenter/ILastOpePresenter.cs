using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.DeleteShopItem.IPresenter
{
    /// <summary>
    /// 上次操作中断控制层接口
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 开始执行
        /// </summary>
        void Start();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 继续上次工作
        /// </summary>
        void OnContinue();
    }
}
