/*
 * Shop edit view contract tied to IShopNewTaobaoPresenter, with add, edit and save-result
 * callbacks plus a hook for showing a browser.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Business.IView.Shop
{
    /// <summary>
    /// 店铺编辑界面接口
    /// </summary>
    interface IShopNewTaobaoView : IViewBase
    {
        IShopNewTaobaoPresenter Presenter { get; set; }

        void OnSaveSuc();


        /// <summary>
        /// 保存失败
        /// </summary>
        void OnSaveFail(ShopViewEntity viewEntity);

        /// <summary>
        /// 显示
        /// </summary>
        /// <returns></returns>
        bool ShowViewForAddShop();

        /// <summary>
        /// 修改状态的显示
        /// </summary>
        /// <returns></returns>
        bool ShowViewForEditShop(ShopViewEntity viewEntity);

        /// <summary>
        /// Takes a MyWebBrowser, the same type the Taobao shop service exposes as WbForAutoGetApi,
        /// so the view can display automatic API retrieval.
        /// </summary>
        void ShowAutoGetAPI(MyWebBrowser wb);
    }
}
