using Renrafen.ToolBox.Common;

namespace ShopBase
{
    /// <summary>
    /// The contract of SimpleShopPresenter, as its callers use it.
    /// </summary>
    internal interface ShopPresenterBase : Renrafen.ToolBox.Common.IPresenterBase
    {
        bool AddShop();
        bool EditShop(Renrafen.ToolBox.DbEntity.Sys_shop plugshop);
        void OnSave(ShopConfiguration.ShopConfig shop);
    }
}
