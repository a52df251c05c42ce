using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ItemFilter.IPresenter;
using Renrafen.Tool.ComModule.ItemFilter.ViewEntity;

namespace Renrafen.Tool.ComModule.ItemFilter.IView
{
    public interface ISetKeyWordFilterItemView : IViewBase
    {
        /// <summary>
        /// Set by the presenter's constructor; it must be set before ShowView so the view can call
        /// back.
        /// </summary>
        ISetKeyWordFilterItemPresenter SetKeyWordFilterItemPresenter { get; set; }
        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="itemIdList"></param>
        void ShowView(int sysId, IList<int> itemIdList);

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">当前值</param>
        void InitialProgressBar(string taskInfo, int maxValue, int minValue);

        /// <summary>
        /// 隐藏进度条
        /// </summary>
        void HideProgressBar();

        /// <summary>
        /// 向进度条动态添加进度
        /// </summary>
        /// <param name="viewEntity"></param>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 关闭界面
        /// </summary>
        void CloseView();

    }
}
