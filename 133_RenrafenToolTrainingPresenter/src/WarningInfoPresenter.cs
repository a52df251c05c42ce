/*
 * Shows a warning view and then moves on to item choice. The constructor wires the view back to
 * this presenter, Start shows the view, and OnNext starts the presenter obtained for
 * IChooseItemPresenter.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.Training.IView;
using Renrafen.Tool.Training.IPresenter;

namespace Renrafen.Tool.Training.Presenter
{
    public class WarningInfoPresenter : IWarningInfoPresenter
    {
        private IWarningInfoView _infoView;
        public WarningInfoPresenter(IWarningInfoView infoView)
        {
            _infoView = infoView;
            _infoView.Presenter = this;
        }

        public void Start()
        {
            _infoView.ShowView();
        }

        public void OnNext()
        {
            IChooseItemPresenter presenter =   ObjectGetter.GetPresenter<IChooseItemPresenter>();
            presenter.Start();
        }
    }
}
