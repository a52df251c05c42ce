using System.Collections.Generic;
using Renrafen.Tool.NoFlowDelete.IPresenter;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.NoFlowDelete.IView
{
    /// <summary>
    /// 清理图片空间
    /// </summary>
    public interface IDeletePictureSpaceView : IViewBase
    {
        /// <summary>
        /// Presenter
        /// </summary>
        IDeletePictureSpacePresenter Presenter { get; set; }

        /// <summary>
        /// 在工具中显示页面
        /// </summary>
        void ShowView();

        /// <summary>
        /// 显示进度条
        /// </summary>
        void InitialProgressBar(string taskInfo, int maxValue, int curValue);

        /// <summary>
        /// 显示当前进度
        /// </summary>
        void ShowCurrentProgress(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// 获取结束，隐藏进度条
        /// </summary>
        void HideProgressBar(int successCount, int failureCount);
    }
}
