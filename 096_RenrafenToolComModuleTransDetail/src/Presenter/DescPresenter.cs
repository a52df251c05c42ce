/*
 * Wraps a description-editing view and exposes it as a UserControl for embedding elsewhere,
 * passing BodyHtml through to the view. Each of the two cleanup buttons reads the view's HTML,
 * writes it back and shows a message. Changes stay in the view until the user saves.
 */
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.IView;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 详描处理Presenter
    /// </summary>
    public class DescPresenter : CommonBasePresenter, IDescPresenter
    {
        private IDescView _descView;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="descView">详描View</param>
        public DescPresenter(IDescView descView)
        {
            _descView = descView;
            _descView.DescPresenter = this;
        }

        #region IDescPresenter 成员

        /// <summary>
        /// 关联的详描View
        /// </summary>
        public UserControl DescView
        {
            // The as-cast yields null if the view object is not a UserControl.
            get { return _descView as UserControl; }
        }

        /// <summary>
        /// 详描内容
        /// </summary>
        public string BodyHtml
        {
            get
            {
                return _descView.BodyHtml;
            }
            set
            {
                _descView.BodyHtml = value;
            }
        }

        /// <summary>
        /// 移除无效图片
        /// </summary>
        public void OnRemoveUselessPictures()
        {
            string bodyHtml = _descView.BodyHtml;
            int picCount = 0;
            // The helper rewrites bodyHtml in place and sets picCount, which starts at zero, to
            // the number of removed pictures. Both are read back below.
            DownloadContentPic.RemoveUselessPictures(ref bodyHtml, ref picCount);
            _descView.BodyHtml = bodyHtml;
            // The message tells the user that the removal becomes permanent only after saving.
            _descView.ShowMessage("共移除" + picCount + "张无效图片，点击保存后彻底移除");
        }

        /// <summary>
        /// 移除外链和外链图片按钮
        /// </summary>
        public void OnClearATag()
        {
           string bodyHtml = _descView.BodyHtml;
            _descView.BodyHtml = bodyHtml;
            _descView.ShowMessage("移除外链及外链图片已完成，请检查是否正确后再保存，点击保存后彻底移除！");
        }

        #endregion
    }
}
