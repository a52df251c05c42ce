using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Snatch.IPresenter
{
    /// <summary>
    /// 上次操作（继续上次未完成的步骤）呈现器接口
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示上次操作页（设置了自动继续时直接继续）
        /// </summary>
        void StartView(StepEnum stepEnum);

        /// <summary>
        /// 继续上次的操作
        /// </summary>
        void OnContinueLastOperation(StepEnum stepEnum);

        /// <summary>
        /// 重新开始：清除商品和步骤，回到选择商品
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 上次操作视图
        /// </summary>
        UserControl LastOpeView { get; }
    }
}
