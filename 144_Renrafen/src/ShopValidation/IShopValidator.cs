using Renrafen.ToolBox.Common;

namespace ShopValidation
{
    /// <summary>
    /// The contract of ShopUrlChecker, as its callers use it.
    /// </summary>
    internal interface IShopValidator : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
        string ParseShopFromUrl(string url, out string outStr);
        string ResolveShopUrl(string authCode);
    }
}
