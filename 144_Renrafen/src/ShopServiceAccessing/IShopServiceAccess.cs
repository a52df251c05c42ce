using Renrafen.ToolBox.Common;

namespace ShopServiceAccessing
{
    /// <summary>
    /// The contract of VdianShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopServiceAccess : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig con);
    }
}
