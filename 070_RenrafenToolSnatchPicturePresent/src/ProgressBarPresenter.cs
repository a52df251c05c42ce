/*
 * Thin presenter that passes progress setup and updates to a progress bar view, and exposes that
 * view as a WinForms UserControl for hosting.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IView;
using Renrafen.Tool.SnatchPicture.IPresenter;
using System.Windows.Forms;
namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class ProgressBarPresenter : IProgressBarPresenter
    {
        private IProgressBarView _progressBarView;
        
        public ProgressBarPresenter(IProgressBarView progressBarView)
        {
            _progressBarView = progressBarView;
            _progressBarView.ProgressBarPresenter = this;
        }
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            // Sets the label and range first, then shows the view, so it appears already set up.
            _progressBarView.InitialView(taskInfo, maxValue, minValue);
            _progressBarView.ShowView();
        }
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            _progressBarView.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        public UserControl ProgressBarView
        {
            // The as cast returns null instead of throwing when the view is not a UserControl.
            get { return _progressBarView as UserControl; }
        }
    }
}
