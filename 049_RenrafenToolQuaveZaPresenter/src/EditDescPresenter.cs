/*
 * Lets a user edit an HTML description in a hosting view and hands the result back through
 * EditComplete. The constructor links the view to this presenter. ShowView embeds the description
 * presenter's view, seeds its BodyHtml with the given text and shows it. OnOK raises EditComplete
 * with the current BodyHtml, so subscribers must attach before the user confirms.
 */
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class EditDescPresenter : IEditDescPresenter
    {
        IEditDescView _editDescView;
        IDescPresenter _descPresenter;

        public IDescPresenter DescPresenter
        {
            get
            {
                // Created on first access unless a setter supplied one, so ShowView, OnRemovePics
                // and OnOK all work on the same description presenter.
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                }
                return _descPresenter;
            }
            set
            {
                _descPresenter = value;
            }
        }
        
        public EditDescPresenter(IEditDescView editDescView)
        {
            _editDescView = editDescView;
            _editDescView.EditDescPresenter = this;
        }

        public void ShowView(string desc)
        {
            _editDescView.LoadView(DescPresenter.DescView);
            DescPresenter.BodyHtml = desc;
            _editDescView.ShowView();
        }

        public void OnRemovePics()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public void OnOK()
        {
            if (EditComplete != null)
            {
                EditComplete(DescPresenter.BodyHtml);
            }
        }

        public event EditCompleteEventHandle EditComplete;
    }
}
