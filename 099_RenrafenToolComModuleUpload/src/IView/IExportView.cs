using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    public interface IExportView:IViewBase
    {
        /// <summary>
        /// The presenter that drives this export screen.
        /// </summary>
        IExportPresenter Presenter { get; set; }
        /// <summary>
        /// Shows the export screen for the given rows.
        /// </summary>
        void ShowView(IList<ExportViewEntity> exportViewEntityList);
        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue">进度值</param>
        /// <param name="currentProgressInfo">进度值描述</param>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="maxValue">最大值</param>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">当前值信息</param>
        /// <param name="taskInfo">任务信息</param>
        void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo);
        /// <summary>
        /// 初始化进度视图
        /// </summary>
        /// <param name="taskInfo">任务信息，显示在进度视图标题处</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        void InitialProgressView(string taskInfo, int maxValue, int minValue);
        /// <summary>
        /// Enables or disables the screen's buttons, for example while an export runs.
        /// </summary>
        void SetBtnEnable(bool bEnable);
        /// <summary>
        /// Closes the export form.
        /// </summary>
        void CloseForm();
    }
}
