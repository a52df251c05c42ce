/*
 * Hosts a description editor inside an edit window and hands the edited HTML back to whoever
 * listens for completion. The constructor registers this presenter with the view. ShowView embeds
 * the description presenter's view, loads the given HTML into it, then opens the window. OnOK
 * raises EditComplete with the current HTML. The description presenter is fetched on first use
 * through ObjectGetter unless one has been assigned.
 */
using Renrafen.Tool.UploadMoGuJie.IPresenter;
using Renrafen.Tool.UploadMoGuJie.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.UploadMoGuJie.Presenter
{
    /// <summary>
    /// 用于编辑商品描述的Presenter
    /// </summary>
    public class EditDescPresenter:IEditDescPresenter
    {
        private IEditDescView _editDescView;
        private IDescPresenter _descPresenter;
        public IDescPresenter DescPresenter
        {
            get
            {
                if (_descPresenter == null)
                {
                    _descPresenter = ObjectGetter.GetPresenter<IDescPresenter>();
                }
                return _descPresenter;
            }
            set { _descPresenter = value; }
        }

        public EditDescPresenter(IEditDescView editDescView)
        {
            _editDescView = editDescView;
            _editDescView.EditDescPresenter = this;
        }

        public void ShowView(string desc)
        {
            // The embedded view is placed and the HTML assigned before ShowView, so the editor
            // already holds the content when the window opens.
            _editDescView.LoadView(this.DescPresenter.DescView);
            this.DescPresenter.BodyHtml = desc;
            _editDescView.ShowView();
        }

        /// <summary>
        /// 删除不需要上传的图片
        /// </summary>
        public void OnRemovePics()
        {
            this.DescPresenter.OnRemoveUselessPictures();
        }

        public void OnOK()
        {
            // With no subscriber, OnOK has no effect.
            if (EditComplete != null)
            {
                EditComplete(this.DescPresenter.BodyHtml);
            }
        }

        #region IEditDescPresenter 成员

        public event EditCompleteEventHandle EditComplete;

        #endregion
    }
}
