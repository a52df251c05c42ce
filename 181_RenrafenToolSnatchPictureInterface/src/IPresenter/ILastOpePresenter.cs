using System.Windows.Forms;
using Renrafen.Tool.SnatchPicture.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 上次操作：继续上次的步骤或清空数据重新开始
    /// </summary>
    public interface ILastOpePresenter : IPresenterBase
    {
        /// <summary>
        /// 设置为自动继续时直接继续，否则显示上次操作页面
        /// </summary>
        void StartView(SnatchPicStepEnum stepEnum);

        /// <summary>
        /// 从上次的步骤继续
        /// </summary>
        void OnContinueLastOperation(SnatchPicStepEnum stepEnum);

        /// <summary>
        /// 清空数据，重新开始
        /// </summary>
        void OnRestart();

        /// <summary>
        /// 上次操作页面
        /// </summary>
        UserControl LastOpeView { get; }
    }
}
