/*
 * Reads and writes the current user's shop records (Sys_shop) through the shared Session. Every
 * lookup by filter includes renrafenUserName equal to the logged-in user, and most also require
 * isDelete = 0. Deletion is soft: it sets isDelete to 1 and stamps Modifydate, so
 * GetShopBySysIdAndAcountContainsDel can still find a removed shop. Lookup by key is not scoped to
 * the user.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao
{
    #region 店铺设置数据库操作
    /// <summary>
    /// 店铺设置数据库操作
    /// </summary>
    internal class ShopSetDao : BaseDao, IShopSetDao
    {
        /// <summary>
        /// 获取当前系统登录店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            string strSql = "renrafenUserName={0} and isDelete=0";
            object[] obj = new object[] { CurrentLoginUser.UserName };
            return Session.GetEntityListByWhere<Sys_shop>(strSql, obj);
        }

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId"></param>
        public void DeleteShop(int shopId)
        {
            // Only Id, Isdelete and Modifydate are set on a new entity, which is then used to
            // update the row with that key. No existence check is made first.
            Sys_shop shop = new Sys_shop();
            shop.Isdelete = 1;
            shop.Modifydate = DateTime.Now;
            shop.Id = shopId;
            Session.UpdateByKey<Sys_shop>(shop);
        }

        /// <summary>
        /// 通过平台和账号获取店铺信息，包含已经删除的账号
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="acount"></param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount)
        {
            string strSql = "renrafenUserName={0} and sysId={1} and username={2}";
            object[] obj = new object[] { CurrentLoginUser.UserName, sysId, acount };
            // There is no isDelete filter here, so a shop removed by DeleteShop is still returned.
            // The first match is returned.
            return Session.GetFristEntityByWhere<Sys_shop>(strSql, obj);
        }

        /// <summary>
        /// 通过平台和账号获取店铺信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="acount"></param>
        /// <returns></returns>
        public Sys_shop GetShopBySysIdAndAcount(int sysId, string acount)
        {
            string strSql = "renrafenUserName={0} and isDelete=0 and sysId={1} and username={2}";
            object[] obj = new object[] { CurrentLoginUser.UserName, sysId, acount };
            return Session.GetFristEntityByWhere<Sys_shop>(strSql, obj);
        }

        /// <summary>
        /// 通过店铺名获取店铺信息
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        public Sys_shop GetShopByName(string shopName)
        {
            string strSql = "renrafenUserName={0} and isDelete=0 and name={1}";
            object[] obj = new object[] { CurrentLoginUser.UserName, shopName };
            return Session.GetFristEntityByWhere<Sys_shop>(strSql, obj);
        }

        /// <summary>
        /// 通过Id获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // Looks up by primary key only, with no user or isDelete filter, so a soft-deleted
            // shop or another user's shop with this id is returned too.
            return Session.GetEntityByKey<Sys_shop>(shopId);
        }

        /// <summary>
        /// 添加或者更新店铺
        /// </summary>
        /// <param name="shop"></param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored without error. Otherwise Session chooses between insert and
            // update by the key.
            if (shop == null)
                return;
            Session.InsertOrUpdateByKey<Sys_shop>(shop);
        }
    } 
    #endregion
}
