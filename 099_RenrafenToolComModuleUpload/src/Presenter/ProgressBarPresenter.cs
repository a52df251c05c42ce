/*
 * Thin presenter that passes the progress range and progress updates straight to its
 * IProgressBarView and exposes that view as a UserControl.
 */
using System.Windows.Forms;

using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.IPresenter;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    class ProgressBarPresenter : CommonBasePresenter, IProgressBarPresenter
    {
        IProgressBarView _progressBarView;

        /// <summary>
        /// 视图表示器构造函数
        /// </summary>
        /// <param name="progressBarView"></param>
        public ProgressBarPresenter(IProgressBarView progressBarView)
        {
            _progressBarView = progressBarView;
            // Setting Presenter gives the view a back-reference to this presenter as soon as it is
            // constructed.
            _progressBarView.Presenter = this;
        }

        public UserControl ProgressBarView
        {
            // The as cast yields null when the view is not a UserControl, instead of throwing.
            get { return _progressBarView as UserControl; }
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue">当前进度(已完成)</param>
        /// <param name="currentProgressInfo">当前进度提示</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            _progressBarView.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        /// <summary>
        /// 初始化视图信息
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">进度最大值</param>
        /// <param name="minValue">进度最小值</param>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // The task text and range go to the view unchanged; nothing here checks that minValue
            // is below maxValue.
            _progressBarView.InitialView(taskInfo, maxValue, minValue);
        }
    }
}
