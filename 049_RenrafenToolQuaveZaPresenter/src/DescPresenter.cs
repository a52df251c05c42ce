/*
 * Holds an item's HTML description in a view and offers two cleanups on it: removing useless
 * pictures and clearing a-tags. Each cleanup reads BodyHtml from the view, lets a helper rewrite
 * the string by ref, writes the result back to the view and shows a message.
 */
using Renrafen.Tool.QuaveZa.IService;
using Renrafen.Tool.QuaveZa.IPresenter;
using Renrafen.Tool.QuaveZa.IView;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom;


namespace Renrafen.Tool.QuaveZa.Presenter
{
    public class DescPresenter : IDescPresenter
    {

        private IDescView _descView;
        private IDescService _descService;

        public DescPresenter(IDescView descView, IDescService descService)
        {
            _descView = descView;
            _descView.DescPresenter = this;
            _descService = descService;
        }

        /// <summary>
        /// Exposes the view for embedding in another form; the as-cast yields null if the view is
        /// not a UserControl.
        /// </summary>
        public UserControl DescView
        {
            get { return _descView as UserControl; }
        }

        public string BodyHtml
        {
            get { return _descView.BodyHtml; }
            set { _descView.BodyHtml = value; }
        }


        /// <summary>
        /// RemoveUselessPictures edits descHtml in place and reports how many pictures it removed
        /// through removeCount. That count starts at 0 and appears in the message.
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            string descHtml = _descView.BodyHtml;
            int removeCount = 0;
            DownloadContentPic.RemoveUselessPictures(ref descHtml, ref removeCount);
            _descView.BodyHtml = descHtml;
            _descView.ShowMessage("共移除" + removeCount + "张无效图片，点击保存后彻底移除");
        }


        /// <summary>
        /// ClearATag rewrites the HTML by ref, and the view is updated with the result before the
        /// notice appears.
        /// </summary>
        public void OnClearATag()
        {
            string descHtml = _descView.BodyHtml;
            _descService.ClearATag(ref descHtml);
            _descView.BodyHtml = descHtml;
            _descView.ShowMessage("移除外链及外链图片已完成，请检查是否正确后再保存，点击保存后彻底移除！");
        }
    }
}
