/*
 * Thin presenter over a progress bar view: it links itself to the view on construction and
 * forwards initialisation and progress updates unchanged.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    class ProgressBarPresenter:CommonBasePresenter,IProgressBarPresenter
    {
        private IProgressBarView _progressBarView;

        public ProgressBarPresenter(IProgressBarView progressBarView)
            : base()
        {
            _progressBarView = progressBarView;
            _progressBarView.ProgressBarPresenter = this;
        }

        /// <summary>
        /// The arguments go to the view as given; no range check is done here.
        /// </summary>
        public void InitialView(string taskInfo,int maxValue,int minValue)
        {
            _progressBarView.InitialView(taskInfo,maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            _progressBarView.SetCurrentProgress(currentValue,currentProgressInfo);
        }

        public UserControl ProgressBarView
        {
            get
            {
                // Null when the view is not a UserControl, since as returns null on a failed cast.
                return _progressBarView as UserControl;
            }
        }
    }
}
