/*
 * Declares data access for the shop table on IDaoBase: one insert-or-update, one delete by int id,
 * a read of the full list, and four single-shop lookups by id, by name, or by system id plus
 * account.
 */
#region

using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

#endregion

namespace Renrafen.ToolBox.IDao {
    // 店铺表操作
    internal interface IShopSetDao : IDaoBase {
        void InsertOrUpdateShop(Sys_shop shop);
        IList<Sys_shop> GetShops();
        void DeleteShop(int shopId);
        Sys_shop GetShopBySysIdAndAcount(int sysId, string acount);
        Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount);
        Sys_shop GetShopByName(string shopName);
        Sys_shop GetShopById(int shopId);
    }
}
