/*
 * Presents the item description editor. It reads and writes the view's HTML and runs two cleanups
 * on it, one through a shared picture helper and one through the service. It then tells the user
 * the result.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.Presenter
{
    class DescPresenter : CommonBasePresenter, IDescPresenter
    {
        IDescView _descView;
        IDescService _descService;

        public DescPresenter(IDescView descView, IDescService descService)
        {
            _descView = descView;
            _descView.DescPresenter = this;
            _descService = descService;
            RegisterService(_descService);
        }
        public UserControl DescView {
            get { return _descView as UserControl; }
        }

        public string BodyHtml {
            get { return _descView.BodyHtml; }
            set { _descView.BodyHtml = value; }
        }
        public void OnRemoveUselessPictures() {
            // The helper takes the HTML and a counter by reference, rewrites the HTML and sets how
            // many pictures it removed. The result is written back to the view, and the message
            // says the removal becomes final on save.
            string html=_descView.BodyHtml;
            int count=0;
            DownloadContentPic.RemoveUselessPictures(ref html, ref count);
            _descView.BodyHtml =html;
            _descView.ShowMessage("共移除" + count + "张无效图片，点击保存后彻底移除");
        }

        public void OnClearATag() {
            string html = _descView.BodyHtml;
            // The service edits the HTML in place through the ref argument, and the view shows the
            // rewritten text until it is saved.
            _descService.ClearATag(ref html);
            _descView.BodyHtml = html;
            _descView.ShowMessage("移除外链及外链图片已完成，请检查是否正确后再保存，点击保存后彻底移除！");
        }
    }
}
