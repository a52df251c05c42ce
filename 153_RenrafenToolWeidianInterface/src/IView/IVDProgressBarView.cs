using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IView
{
    /// <summary>
    /// 进度条页面接口
    /// </summary>
    public interface IVDProgressBarView : IViewBase
    {
        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 初始化进度条
        /// </summary>
        void InitialProgressBar(int maxCount, string progressInfo);

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowCurrentProgress(VDProgressBarViewEntity viewEntity);
    }
}
