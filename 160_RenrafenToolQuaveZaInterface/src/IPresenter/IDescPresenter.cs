/*
 * Presenter for the description editor: it exposes the editor control and its HTML, and offers
 * cleanups that strip useless pictures or outside links.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.QuaveZa.IPresenter
{
    /// <summary>
    /// 商品描述编辑控件
    /// </summary>
    public interface IDescPresenter : IPresenterBase
    {
        UserControl DescView { get; }

        /// <summary>
        /// Both readable and writable, so a description can be loaded and the edited HTML read
        /// back.
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 移除无效图片
        /// </summary>
        void OnRemoveUselessPictures();

        /// <summary>
        /// 移除外链及外链图片
        /// </summary>
        void OnClearATag();
    }
}
