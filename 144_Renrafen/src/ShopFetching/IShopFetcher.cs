using Renrafen.ToolBox.Common;

namespace ShopFetching
{
    /// <summary>
    /// The contract of MgShopAuthChecker, as its callers use it.
    /// </summary>
    internal interface IShopFetcher : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig cfg);
    }
}
