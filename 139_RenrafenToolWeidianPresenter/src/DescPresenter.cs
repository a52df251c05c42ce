/*
 * Connects a description editor view to clean-up actions on its HTML body. Start loads saved item
 * content into the view. Each clean-up handler reads the current body, rewrites it through a ref
 * parameter, writes it back and shows a message. BodyHtml passes straight through to the view, so
 * no HTML is held here.
 */
using System.Windows.Forms;

using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.DbEntity;

using Renrafen.Tool.Weidian.IPresenter;
using Renrafen.Tool.Weidian.IView;
using Renrafen.Tool.Weidian.IService;

using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.Tool.Weidian.Presenter
{
    public class DescPresenter : IDescPresenter, IPresenterBase
    {
        private IDescView _descView;
        private IDescService _descService;

        public DescPresenter(IDescView descView, IDescService descService)
        {
            this._descView = descView;
            this._descView.DescPresenter = this;
            this._descService = descService;
        }

        public UserControl DescView
        {
            get
            {
                // The as cast yields null when the view is not a UserControl.
                return this._descView as UserControl;
            }
        }


        public string BodyHtml
        {
            get
            {
                return this._descView.BodyHtml;
            }
            set
            {
                this._descView.BodyHtml = value;
            }
        }

        public void Start(Sp_itemContent spItemContent)
        {
            // A null item or empty content leaves the editor's current body unchanged.
            if (spItemContent != null && !string.IsNullOrEmpty(spItemContent.Content))
            {
                this.BodyHtml = spItemContent.Content;
            }
        }

        public void OnRemoveUselessPictures()
        {
            string desc = this._descView.BodyHtml;
            int count = 0;
            // Both arguments are updated by ref; count starts at 0, so the message reports only
            // the pictures removed in this call.
            DownloadContentPic.RemoveUselessPictures(ref desc, ref count);
            this._descView.BodyHtml = desc;
            // The change exists only in the editor until the user saves, and the message says so.
            this._descView.ShowMessage("共移除" + count + "张无效图片，点击保存后彻底移除");
        }

        public void OnClearATag()
        {
            string desc = this._descView.BodyHtml;
            // The service edits the HTML in place through ref, and the result goes back to the
            // view before the save reminder is shown.
            this._descService.ClearATag(ref desc);
            this._descView.BodyHtml = desc;
            this._descView.ShowMessage("移除外链及外链图片已完成，请检查是否正确后再保存，点击保存后彻底移除！");
        }
    }
}
