using Renrafen.ToolBox.Common;

namespace ShopCheckPolicies
{
    /// <summary>
    /// The contract of PassThroughShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopCheckPolicy : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
    }
}
