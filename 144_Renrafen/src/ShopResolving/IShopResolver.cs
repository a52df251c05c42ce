using Renrafen.ToolBox.Common;

namespace ShopResolving
{
    /// <summary>
    /// The contract of MgShopFallbackChecker, as its callers use it.
    /// </summary>
    internal interface IShopResolver : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig cfg);
    }
}
