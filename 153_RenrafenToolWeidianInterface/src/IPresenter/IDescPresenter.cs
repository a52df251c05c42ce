using Renrafen.Tool.ComModule.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.Weidian.IPresenter
{
    /// <summary>
    /// 宝贝描述页面的Presenter接口
    /// </summary>
    public interface IDescPresenter : IPresenterBase
    {
        /// <summary>
        /// 描述页面
        /// </summary>
        UserControl DescView { get; }

        /// <summary>
        /// 描述HTML
        /// </summary>
        string BodyHtml { get; set; }

        /// <summary>
        /// 显示商品详情
        /// </summary>
        void Start(Sp_itemContent spItemContent);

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
