using Renrafen.Tool.GatherSortBrand.IPresenter;
using Renrafen.Tool.GatherSortBrand.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.GatherSortBrand.IView
{
    /// <summary>
    /// 挖掘类目品牌词页面接口
    /// </summary>
    public interface IMainGatherSortBrandView : IViewBase
    {
        /// <summary>
        /// 页面的Presenter
        /// </summary>
        IGSBPresenter Presenter { get; set; }

        /// <summary>
        /// 显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 显示并初始化进度条
        /// </summary>
        /// <param name="taskInfo">任务名称</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="curValue">当前值</param>
        void InitialProgressBar(string taskInfo, int maxValue, int curValue);

        /// <summary>
        /// 显示当前进度
        /// </summary>
        /// <param name="viewEntity">进度信息</param>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 隐藏进度条（挖掘完成）
        /// </summary>
        void HideProgressBar();
    }
}
