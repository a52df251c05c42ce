using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QrCode.IPresenter
{
    /// <summary>
    /// 上次操作（继续或重新开始）页面
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 显示页面；设置了自动继续时直接继续上次的步骤
        /// </summary>
        void StartView(StepEnum stepEnum);

        /// <summary>
        /// 继续上次的步骤
        /// </summary>
        void OnContinueLastOperation(StepEnum stepEnum);

        /// <summary>
        /// 清除数据，重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 页面
        /// </summary>
        UserControl LastOpeView { get; }
    }
}
