using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IPresenter
{
    /// <summary>
    /// 商品描述界面Presenter
    /// </summary>
    internal interface IDescPresenter : ICommonPresenterBase
    {
        /// <summary>
        /// 商品描述描述控件
        /// </summary>
        UserControl DescView { get;}

        /// <summary>
        /// 描述Html.
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 删除无用图片
        /// </summary>
        void OnRemoveUselessPictures();

        /// <summary>
        /// 去除A标签的距离.
        /// </summary>
        void OnClearATag();
    }
}
