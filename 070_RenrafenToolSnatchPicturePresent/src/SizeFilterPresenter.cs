/*
 * Holds the size-filter view passed to its constructor and shows it when start is called; unlike
 * the other presenters, it does not register itself with the view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SnatchPicture.IPresenter;
using Renrafen.Tool.SnatchPicture.IView;

namespace Renrafen.Tool.SnatchPicture.Presenter
{
    public class SizeFilterPresenter : ISizeFilterPresenter
    {
        private ISizeFilterView _sizeFilterView;

        public SizeFilterPresenter(ISizeFilterView sizeFilterView)
        {
            _sizeFilterView = sizeFilterView;
        }

        public void start()
        {
            _sizeFilterView.ShowView();
        }

    }
}
