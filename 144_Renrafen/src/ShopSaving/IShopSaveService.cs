using Renrafen.ToolBox.Common;

namespace ShopSaving
{
    /// <summary>
    /// The contract of QuaveZaShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopSaveService : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig con);
    }
}
