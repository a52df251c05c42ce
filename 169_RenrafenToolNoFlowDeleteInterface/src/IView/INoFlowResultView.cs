using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IView
{
    /// <summary>
    /// 无流量商品结果
    /// </summary>
    public interface INoFlowResultView : IViewBase
    {
        /// <summary>
        /// Presenter
        /// </summary>
        INoFlowResultPresenter Presenter { get; set; }

        /// <summary>
        /// 显示找到的无流量商品
        /// </summary>
        void ShowView(List<ItemSycmViewEntity> sycmItemList);

        /// <summary>
        /// 显示进度条
        /// </summary>
        void InitialProgressBar(string taskInfo, int maxValue, int curValue);

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 隐藏进度条
        /// </summary>
        void HideProgressBar();
    }
}
