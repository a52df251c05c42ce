/*
 * Wraps the description editor in an edit dialog. ShowView embeds the description presenter's
 * control, loads the given HTML and shows the dialog. OnOK hands the edited HTML to EditComplete
 * subscribers.
 */
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class EditDescPresenter : CommonBasePresenter, IEditDescPresenter
    {
        IEditDescView _editDescView;
        IDescPresenter _descPresenter;


        public IDescPresenter DescPresenter
        {
            get {
                // Created on first use and given this presenter's ToolCode at that moment; later
                // ToolCode changes are not copied to it.
                if (_descPresenter==null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                    _descPresenter.ToolCode = this.ToolCode;
                }
                return _descPresenter; 
            }
            set { _descPresenter = value; }
        }

        public EditDescPresenter(IEditDescView editDescView) {
            this._editDescView = editDescView;
            editDescView.EditDescPresenter = this;
        }


        public void ShowView(string desc) {
            _editDescView.LoadView(DescPresenter.DescView);
            this.DescPresenter.BodyHtml = desc;
            _editDescView.ShowView();
        }
        public event EditCompleteEventHandle EditComplete;
        public void OnRemovePics() {
            this.DescPresenter.OnRemoveUselessPictures();
         
        }
        public void OnOK() {
            // The event is raised only when something has subscribed; otherwise OK does nothing.
            if (EditComplete!=null)
            {
                EditComplete(this.DescPresenter.BodyHtml);
            }
        }
    }
}
