/*
 * Returns one shop's sorts that are not marked deleted, by filtering Sys_shopSort on shopid and
 * isdelete 0.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Dao
{
    class SelectShopSortsDao : BaseDao, ISelectShopSortsDao, global::Dao.ShopSort.IShopSortDao
    {
        public IList<Sys_shopSort> GetShopSorts(int shopId)
        {
            string strWhere = "shopid={0} and isdelete=0";
            object[] param = new object[] { shopId };
            return Session.GetEntityListByWhere<Sys_shopSort>(strWhere, param);
        }
    }
}
