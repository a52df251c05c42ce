/*
 * Extends IShopPresenter with API retrieval, either automatic by shop account, returning a
 * ShopViewEntity, or manual.
 */
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter {
    internal interface IShopAmazonPresenter : IShopPresenter
    {
        ShopViewEntity OnAutoGetApi(string shopAcount);
        void OnManualGetApi();
    }
}
