using Renrafen.ToolBox.Common;

namespace AccountValidation
{
    /// <summary>
    /// The contract of AccountShopChecker, as its callers use it.
    /// </summary>
    internal interface IAccountValidator : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
    }
}
