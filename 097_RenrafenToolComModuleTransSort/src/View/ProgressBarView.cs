/*
 * Progress-bar control that wraps a RenrafenProgressBar. InitialView stores the task text and
 * maximum and sets up the bar. Each SetCurrentProgress call passes those stored values along with
 * the new value, so InitialView must be called first or the bar gets a maximum of 0 and empty task
 * text.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    partial class ProgressBarView : DevExpress.XtraEditors.XtraUserControl, IView.IProgressBarView
    {
       
        string _taskInfo = string.Empty;
        int _maxValue = 0;
        public ProgressBarView()
        {
            this.InitializeComponent();
        }



        public IPresenter.IProgressBarPresenter Presenter { get; set; }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _taskInfo = taskInfo;
            _maxValue = maxValue;
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
           
        }

        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(this._maxValue, currentValue, currentProgressInfo, this._taskInfo);
        }
    }
}
