/*
 * Declares a view contract over IViewBase driven by an IAppGetPresenter. It carries the same save
 * callbacks and add or edit show calls as IShopEditView.
 */
using Renrafen.ToolBox.Common;
                                                
namespace ShopApiView {
    internal interface IShopApiView : Renrafen.ToolBox.Common.IViewBase {
        Presenters.AppGet.IAppGetPresenter Presenter { get; set; }
        void OnSaveSuc();
        void OnSaveFail(ShopConfiguration.ShopConfig shop);
        bool ShowViewForAddShop();
        bool ShowViewForEditShop(ShopConfiguration.ShopConfig shop);
        /// <summary>
        /// Takes a MyWebBrowser, the same type that IAutoApiPresenter exposes through
        /// WbForAutoGetApi.
        /// </summary>
        void ShowAutoGetAPI(Renrafen.ToolBox.Engine.MyWebBrowser browser);
    }
}
