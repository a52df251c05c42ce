using Renrafen.ToolBox.Common;

namespace ShopVerification
{
    /// <summary>
    /// The contract of TaobaoCategoryShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopVerifier : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
        string CheckTaobaoCategory(ShopConfiguration.ShopConfig o);
    }
}
