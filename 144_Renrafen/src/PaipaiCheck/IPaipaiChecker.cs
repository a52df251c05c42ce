using Renrafen.ToolBox.Common;

namespace PaipaiCheck
{
    /// <summary>
    /// The contract of PaipaiAuthService, as its callers use it.
    /// </summary>
    internal interface IPaipaiChecker : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
    }
}
