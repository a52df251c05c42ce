using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IPresenter.Shop
{
    /// <summary>
    /// 淘宝店铺编辑Presenter接口
    /// </summary>
    interface IShopNewTaobaoPresenter : IShopPresenter, IPresenterBase
    {
        /// <summary>
        /// 申请应用
        /// </summary>
        void OnApplyApp();

        /// <summary>
        /// 自动获取应用
        /// </summary>
        /// <param name="shopAcount"></param>
        /// <param name="showAutoGetView"></param>
        /// <returns></returns>
        ShopViewEntity OnAutoGetApp(string shopAcount, bool showAutoGetView);

        /// <summary>
        /// 手动获取应用
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        bool OnManualGetApp(string shopName);
    }
}
