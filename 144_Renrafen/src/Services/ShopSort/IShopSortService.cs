using Renrafen.ToolBox.Common;

namespace Services.ShopSort
{
    /// <summary>
    /// The contract of ShopSortService, as its callers use it.
    /// </summary>
    internal interface IShopSortService : Renrafen.ToolBox.Common.IServiceBase
    {
        System.Collections.Generic.IList<Shopping.ShopSortPanel> GetShopSortViewEntitys(int shopId);
        System.Collections.Generic.IList<Shopping.ShopSortPanel> RefreshAndGetShopSortViewEntitys(int shopId);
    }
}
