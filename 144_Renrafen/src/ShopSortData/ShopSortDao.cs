using App.Dao.Base;
using Dao.ShopSort;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace ShopSortData
{
    /// <summary>
    /// 店铺分类相关
    /// </summary>
    internal class ShopSortDao : DataAccessBase, IShopSortDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 通过 店铺ID 获取店铺分类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSorts(int shopId)
        {
            // Returns all sorts of one shop, roots and children, ordered by Indexnum. There is no
            // user or delete filter.
            string sql = "Shopid=@0 order by Indexnum";
            return CreateSession().GetEntityListByWhere<Sys_shopSort>(sql, shopId);
        }
    }
}
