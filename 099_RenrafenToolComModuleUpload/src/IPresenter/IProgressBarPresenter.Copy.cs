using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    /// <summary>
    /// 进度提示视图的表示器
    /// </summary>
    public interface IProgressBarPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue">当前进度(已完成)</param>
        /// <param name="currentProgressInfo">当前进度提示</param>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        /// <summary>
        /// 初始化视图信息
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">进度最大值</param>
        /// <param name="minValue">进度最小值</param>
        void InitialView(string taskInfo, int maxValue, int minValue);
    }
}
