using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.SnatchPicture.IPresenter
{
    /// <summary>
    /// 进度条
    /// </summary>
    public interface IProgressBarPresenter : IPresenterBase
    {
        /// <summary>
        /// 初始化并显示进度条
        /// </summary>
        void InitialView(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 设置当前进度
        /// </summary>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);

        /// <summary>
        /// 进度条页面
        /// </summary>
        UserControl ProgressBarView { get; }
    }
}
