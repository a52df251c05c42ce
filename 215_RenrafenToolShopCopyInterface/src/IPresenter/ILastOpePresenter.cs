using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ShopCopy.IPresenter
{
    /// <summary>
    /// 上次操作未完成：继续或重新开始
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示上次操作信息
        /// </summary>
        void ShowLastOpe(StepEnum step);

        /// <summary>
        /// 继续上次的操作
        /// </summary>
        void OnContinue();

        /// <summary>
        /// 重新开始
        /// </summary>
        void OnRestart();
    }
}
