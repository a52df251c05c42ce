using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.TransPackage.IPresenter
{
    /// <summary>
    /// 上次操作控制层接口
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示上次操作（设置了自动继续时直接继续）
        /// </summary>
        void ShowLastOpe(StepEnum step);

        /// <summary>
        /// 继续上次保存的步骤
        /// </summary>
        void OnContinueLastStep(StepEnum step);

        /// <summary>
        /// 不继续：重新选择数据包
        /// </summary>
        void OnNotContinue();
    }
}
