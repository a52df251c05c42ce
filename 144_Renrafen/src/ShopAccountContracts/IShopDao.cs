/*
 * Declares a data-access contract over IDaoBase for Sys_shop entities: an upsert, a full list, a
 * delete by id, and lookups by system and account, by name and by id.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
                                                
namespace ShopAccountContracts {
    internal interface IShopDao : Renrafen.ToolBox.Common.IDaoBase {
        void InsertOrUpdateShop(Renrafen.ToolBox.DbEntity.Sys_shop shop);
        System.Collections.Generic.IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetShops();
        void DeleteShop(int shopId);
        /// <summary>
        /// The next member takes the same sysId and account parameters and returns the same type;
        /// only the name separates the two.
        /// </summary>
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopBySysIdAndAcount(int sysId, string account);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string account);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopByName(string shopName);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
    }
}
