/*
 * Holds the forbidden-term view given at construction; Show just displays it.
 */
using Renrafen.Tool.BookGather.IService;
using Renrafen.Tool.BookGather.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.IPresenter;

namespace Renrafen.Tool.BookGather.Presenter
{
    public class ForbiddenTermSetPresenter : IForbiddenTermSetPresenter
    {
        private IForbiddenTermView _forbiddenTermView;

        public ForbiddenTermSetPresenter(IForbiddenTermView forbiddenTermView)
        {
            _forbiddenTermView = forbiddenTermView;
        }

        public void Show()
        {
            _forbiddenTermView.Show();
        }
    }
}
