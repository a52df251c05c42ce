/*
 * Thin presenter that forwards progress calls to its view. The constructor links the view back to
 * this presenter, and the view is exposed as a UserControl so it can be hosted.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;


namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    class ProgressBarPresenter : CommonBasePresenter, IPresenter.IProgressBarPresenter
    {
        private IView.IProgressBarView _progressBarView;

        public ProgressBarPresenter(IView.IProgressBarView progressBarView)
        {
            this._progressBarView = progressBarView;
            // Gives the view its presenter so that each side can reach the other.
            this._progressBarView.Presenter = this;
        }


        #region [IProgressBarPresenter 成员]

        public UserControl ProgressBarView
        {
            // The as-cast yields null when the view is not a UserControl.
            get { return this._progressBarView as UserControl; }
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            this._progressBarView.SetCurrentProgress(currentValue,currentProgressInfo);
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            this._progressBarView.InitialView(taskInfo, maxValue, minValue);
        }

        #endregion
    }
}
