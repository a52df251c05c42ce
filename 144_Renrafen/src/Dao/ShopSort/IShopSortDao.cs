using Renrafen.ToolBox.Common;

namespace Dao.ShopSort
{
    /// <summary>
    /// The contract of ShopSortDao, as its callers use it.
    /// </summary>
    internal interface IShopSortDao : Renrafen.ToolBox.Common.IDaoBase
    {
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shopSort> GetShopSorts(int shopId);
    }
}
