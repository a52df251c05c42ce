/*
 * Reads and writes the current user's shops in Sys_shop, where removal is a soft delete that sets
 * Isdelete to 1. Most lookups filter on the user name and on Isdelete=0, so deleted shops stay
 * hidden. The ContainsDel variant and the lookup by id do not filter on deletion. Every method
 * opens a fresh session.
 */
using App.Dao.Base;
using ShopAccountContracts;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;

namespace ShopAccountData
{
    /// <summary>
    /// 店铺 相关
    /// </summary>
    internal class ShopAccountDao : DataAccessBase, IShopDao, Renrafen.ToolBox.Common.IDaoBase
    {
        /// <summary>
        /// 获取用户添加的所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            // Only rows with Isdelete=0 are returned, so soft-deleted shops are excluded.
            string sql = "Sszgusername=@0 and Isdelete=0";
            return CreateSession().GetEntityListByWhere<Sys_shop>(sql, CurrentLoginUser.UserName);
        }
        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="id"></param>
        public void DeleteShop(int id)
        {
            // A new entity carrying only the id, the delete flag and the modify time is written by
            // key. The row stays in the table and can still be found by
            // GetShopBySysIdAndAcountContainsDel.
            Sys_shop c = new Sys_shop();
            c.Isdelete = 1;
            c.Modifydate = DateTime.Now;
            c.Id = id;
            CreateSession().UpdateByKey<Sys_shop>(c);
        }
        /// <summary>
        /// 通过  店铺 账号 获取店铺 包含 已经删除的
        /// </summary>
        /// <param name="syshopId"></param>
        /// <param name="acount"></param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcountContainsDel(int syshopId, string acount)
        {
            // Leaves out the Isdelete filter, so a shop deleted earlier with the same system id
            // and account is found as well.
            string sql = "Sszgusername=@0 and Syshopid=@1 and Shopaccount=@2";
            return CreateSession().GetFristEntityByWhere<Sys_shop>(sql, CurrentLoginUser.UserName, syshopId, acount);
        }

        /// <summary>
        /// 通过  店铺 账号 获取未删除的店铺
        /// </summary>
        /// <param name="syshopId"></param>
        /// <param name="acount"></param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcount(int syshopId, string acount)
        {
            string sql = "Sszgusername=@0 and Isdelete=0 and Syshopid=@1 and Shopaccount=@2";
            return CreateSession().GetFristEntityByWhere<Sys_shop>(sql, CurrentLoginUser.UserName, syshopId, acount);
        }
        /// <summary>
        /// 通过展示名称 查找店铺
        /// </summary>
        /// <param name="showName"></param>
        /// <returns></returns>
        public Sys_shop GetShopByName(string showName)
        {
            string sql = "Sszgusername=@0 and Isdelete=0 and Showname=@1";
            return CreateSession().GetFristEntityByWhere<Sys_shop>(sql, CurrentLoginUser.UserName, showName);
        }

        /// <summary>
        /// 通过Id获取
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int id)
        {
            // Looks up by primary key alone, with no user or delete filter.
            return CreateSession().GetEntityByKey<Sys_shop>(id);
        }

        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored; otherwise the key decides between insert and update.
            if (shop == null)
            {
                return;
            }
           CreateSession().InsertOrUpdateByKey<Sys_shop>(shop);
       
        }
        
    }
}
