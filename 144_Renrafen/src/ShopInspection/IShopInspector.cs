using Renrafen.ToolBox.Common;

namespace ShopInspection
{
    /// <summary>
    /// The contract of HiMallShopChecker, as its callers use it.
    /// </summary>
    internal interface IShopInspector : Renrafen.ToolBox.Common.IServiceBase
    {
        string CheckShop(ShopConfiguration.ShopConfig o);
        string CheckHiMallShop(ShopConfiguration.ShopConfig o);
    }
}
