using Renrafen.ToolBox.Common;

namespace Services.ShopList
{
    /// <summary>
    /// The contract of ShopService, as its callers use it.
    /// </summary>
    internal interface IShopListService : Renrafen.ToolBox.Common.IServiceBase
    {
        void DelShop(int shopId);
        System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetSysListBySys(int[] ints);
        System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetSysList();
        System.Collections.Generic.IList<ShopConfiguration.ShopConfig> GetShops();
    }
}
