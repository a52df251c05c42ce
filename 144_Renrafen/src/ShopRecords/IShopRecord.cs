using Renrafen.ToolBox.Common;

namespace ShopRecords
{
    /// <summary>
    /// The contract of BasicShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopRecord : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig cfg);
    }
}
