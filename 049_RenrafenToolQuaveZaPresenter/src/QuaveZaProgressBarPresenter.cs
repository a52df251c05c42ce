/*
 * Presenter for the progress bar that forwards each call unchanged to the IQuaveZaProgressBarView
 * given to the constructor, so showing the view, setting its maximum and text, and reporting
 * progress all happen in that view.
 */
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.ViewEntity;
using Renrafen.ToolBox.Common;
namespace Renrafen.Tool.QuaveZa.Presenter
{
    /// <summary>
    /// 进度条的表示层
    /// </summary>
    public class QuaveZaProgressBarPresenter : IQuaveZaProgressBarPresenter
    {
        private IQuaveZaProgressBarView _transDetailView;

        /// <summary>
        /// The view is kept for the presenter's whole lifetime and is not checked for null.
        /// </summary>
        public QuaveZaProgressBarPresenter(IQuaveZaProgressBarView transDetailView)
        {
            _transDetailView = transDetailView;
        }
         
        public void ShowView()
        {
            _transDetailView.ShowView();
        }

        public void InitialProgressBar(int maxCount, string progressInfo)
        {
            _transDetailView.InitialProgressBar(maxCount,progressInfo);
        }

        public void ShowCurrentProgress(QuaveZaProgressBarViewEntity viewEntity)
        {
            _transDetailView.ShowCurrentProgress(viewEntity);
        }
    }
}
