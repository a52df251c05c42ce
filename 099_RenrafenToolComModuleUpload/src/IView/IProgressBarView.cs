using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.IView
{
    interface IProgressBarView:IViewBase
    {
        /// <summary>
        /// The presenter that drives this progress bar.
        /// </summary>
        IProgressBarPresenter Presenter { get; set; }
        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        void InitialView(string taskInfo, int maxValue, int minValue);
        /// <summary>
        /// 设置当前进度值
        /// </summary>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">提示信息</param>
        void SetCurrentProgress(int currentValue, string currentProgressInfo);
    }
}
