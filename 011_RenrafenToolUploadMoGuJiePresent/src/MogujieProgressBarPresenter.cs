/*
 * Connects a progress-bar view to the presenter layer by passing each call straight to the view
 * given at construction. Callers are expected to show the view, initialise it with a maximum and
 * caption, then report progress entries.
 */
using Renrafen.Tool.UploadMoGuJie.ViewEntity;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.Tool.UploadMoGuJie.IPresenter;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 进度条
    /// </summary>
    public class MogujieProgressBarPresenter : IMogujieProgressBarPresenter
    {
        /// <summary>
        /// Set once in the constructor; every call below is forwarded here unchanged.
        /// </summary>
        private IMogujieProgressBarView _transDetailView;

        public MogujieProgressBarPresenter(IMogujieProgressBarView transDetailView)
        {
            this._transDetailView = transDetailView;
        }

        public void ShowView()
        {
            this._transDetailView.ShowView();
        }

        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            this._transDetailView.InitialProgressBar(maxCount, progressInfo);
        }

        public void ShowCurrentProgress(MogujieProgressBarViewEntity viewEntity)
        {
            this._transDetailView.ShowCurrentProgress(viewEntity);
        }
    }
}
