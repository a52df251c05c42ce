/*
 * Reads and writes shop records and their child rows (service sorts, shipping entries and picture
 * categories), opening a Session through CreateSession on every call. Lookups build a where-clause
 * with positional ? marks, and the values are bound from an object array in the same order. Each
 * of the three Save methods brings one shop's stored child rows in line with a caller's list. It
 * loads the existing rows, matches each incoming item by a key field and Shopid, updates matches
 * or inserts new rows, then deletes the stored rows that were never matched. All of this runs in
 * one transaction that is rolled back, logged and rethrown on failure, and SaveShopSort also
 * resolves parent links through UpdateShopSortParents.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace ShopBaseData
{ 
    // 店铺信息相关接口的实现类
    internal class ShopDataAccess : App.Dao.Base.DataAccessBase, App.ShopDao.IShopBaseDataDao, Renrafen.ToolBox.Common.IDaoBase
    {
        #region 店铺设置
        // 获取店铺信息集合
        //
        // 返回：
        //     返回店铺信息集合
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shop> GetShops()
        {
            // Only rows with Isdelete 0 that are owned by the logged-in user's UserName are
            // returned.
            string sql = "Isdelete= ? and Owner = ?";
            object[] parameterValues = new object[]
            {
                0,CurrentLoginUser.UserName
            };
            return this.CreateSession().GetEntityListByWhere<Sys_shop>(sql, parameterValues);
        }
        // 根据编号获取店铺信息
        //
        // 参数：
        //   id:
        //     编号
        //
        // 返回：
        //     返回店铺信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shop GetShopById(int id)
        {
            return this.CreateSession().GetEntityByKey<Sys_shop>(id);
        }

        // 获取店铺服务信息集合
        //
        // 参数：
        //   shopId:
        //     店铺编号
        //
        // 返回：
        //     返回店铺服务信息集合
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            // Soft-deleted service rows are excluded here, unlike the load in SaveShopSort, which
            // reads every row of the shop.
            string sql = "IsDelete=? and ShopId=?";
            object[] parameterValues = new object[]
            {
                0,shopId
            };
            return this.CreateSession().GetEntityListByWhere<Sys_shopSort>(sql, parameterValues);
        }
        // 获取指定父服务的店铺服务信息集合
        //
        // 参数：
        //   shopId:
        //     店铺编号
        //
        //   parentId:
        //     父服务编号
        //
        // 返回：
        //     返回店铺服务信息集合
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentId)
        {
            // ParentId is matched as stored. After SaveShopSort it holds the parent's database Id
            // set by UpdateShopSortParents, or 0 for top-level entries.
            string sql = "IsDelete=? and ShopId=? and ParentId=?";
            object[] parameterValues = new object[]
            {
                0,shopId,parentId
            };
            return this.CreateSession().GetEntityListByWhere<Sys_shopSort>(sql, parameterValues);
        }
        // 根据编号获取店铺服务信息
        //
        // 参数：
        //   id:
        //     编号
        //
        // 返回：
        //     返回店铺服务信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopSort GetShopSortById(int id)
        {
            return this.CreateSession().GetEntityByKey<Sys_shopSort>(id);
        }

        // 获取店铺物流信息集合
        //
        // 参数：
        //   shopId:
        //     店铺编号
        //
        // 返回：
        //     返回店铺物流信息集合
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            // No delete flag is filtered for shipping rows, so every row with this ShopId is
            // returned.
            string sql = "ShopId=?";
            object[] parameterValues = new object[]
            {
                shopId
            };
            return this.CreateSession().GetEntityListByWhere<Sys_shopShip>(sql, parameterValues);
        }
        // 根据编号获取店铺物流信息
        //
        // 参数：
        //   id:
        //     编号
        //
        // 返回：
        //     返回店铺物流信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopShip GetShopShipById(int id)
        {
            return this.CreateSession().GetEntityByKey<Sys_shopShip>(id);
        }

        // 根据编号获取店铺图片分类信息
        //
        // 参数：
        //   id:
        //     编号
        //
        // 返回：
        //     返回店铺图片分类信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_pictureCategory GetPictureCategory(int id)
        {
            return this.CreateSession().GetEntityByKey<Sys_pictureCategory>(id);
        }

        // 获取店铺图片分类信息集合
        //
        // 参数：
        //   shopId:
        //     店铺编号
        //
        // 返回：
        //     返回店铺图片分类信息集合
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            // As with shipping rows, all categories of the shop are returned with no delete-flag
            // filter.
            string sql = "ShopId=?";
            object[] parameterValues = new object[]
            {
                shopId
            };
            return this.CreateSession().GetEntityListByWhere<Sys_pictureCategory>(sql, parameterValues);
        }

        // 插入或更新店铺信息
        //
        // 参数：
        //   shop:
        //     店铺信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            // A null shop is ignored without error; otherwise the row is written through
            // InsertOrUpdateByKey.
            if (shop != null)
            {
                this.CreateSession().InsertOrUpdateByKey<Sys_shop>(shop);
            }
        }

        // 保存店铺图片分类信息
        //
        // 参数：
        //   categories:
        //     店铺图片分类信息集合
        //
        //   shopId:
        //     店铺编号
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SavePictureCategory(IList<Sys_pictureCategory> categories, int shopId)
        {
            // A null list returns before anything is read or changed. An empty list falls through
            // and deletes every existing category of the shop, because nothing gets matched.
            if (categories == null)
            {
                return;
            }
            Renrafen.DataUtil.Session session = this.CreateSession();
            string sql = "ShopId=?";
            object[] parameterValues = new object[]
            {
                shopId
            };
            // Existing rows are loaded before the transaction starts. This list then serves as the
            // set of rows still to delete, shrinking as matches are found.
            IList<Sys_pictureCategory> entityListByWhere = session.GetEntityListByWhere<Sys_pictureCategory>(sql, parameterValues);
            Sys_pictureCategory sys_pictureCategory = null;
            try
            {
                session.BeginTransaction();
                if (categories.Count > 0)
                {
                    for (int i = 0; i < categories.Count; i++)
                    {
                        // A match needs an equal Categoryid, ignoring case, and an equal Shopid.
                        // If two incoming items share a Categoryid, the first removes the stored
                        // row from the list, so the second finds no match and is inserted.
                        sys_pictureCategory = this.FindPictureCategory(entityListByWhere, categories[i]);
                        if (sys_pictureCategory == null)
                        {
                            categories[i].Modifytime = new DateTime?(DateTime.Now);
                            categories[i].Shopid = shopId;
                            session.Insert<Sys_pictureCategory>(categories[i]);
                        }
                        else
                        {
                            // The incoming object takes the stored row's Id so that UpdateByKey
                            // overwrites that row.
                            categories[i].Id = sys_pictureCategory.Id;
                            categories[i].Shopid = shopId;
                            categories[i].Modifytime = new DateTime?(DateTime.Now);
                            session.UpdateByKey<Sys_pictureCategory>(categories[i]);
                            // Removing the matched row keeps it out of the delete clause built
                            // below.
                            entityListByWhere.Remove(sys_pictureCategory);
                        }
                    }
                }
                // The rows left unmatched are joined into the Id in(...) clause, and an empty or
                // null result skips the delete. Example: with stored rows 7, 8 and 9 and incoming
                // items matching 7 and 9, only 8 is deleted.
                string text = Sys_pictureCategory.ConnectValuesWithChar(entityListByWhere, ",", WrapCharType.BRACKET, true);
                if (!string.IsNullOrEmpty(text))
                {
                    sql = "Id in(" + text + ")";
                    session.DeleteByWhere<Sys_pictureCategory>(sql, null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // A failure in any insert, update or delete step undoes the whole batch, is logged
                // and is passed on to the caller.
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        // 保存店铺物流信息
        //
        // 参数：
        //   ships:
        //     店铺物流信息集合
        //
        //   shopId:
        //     店铺编号
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveShopShip(IList<Sys_shopShip> ships, int shopId)
        {
            // Null returns without changes, and an empty list deletes every stored shipping row of
            // the shop.
            if (ships == null)
            {
                return;
            }
            Renrafen.DataUtil.Session session = this.CreateSession();
            string sql = "ShopId=?";
            object[] parameterValues = new object[]
            {
                shopId
            };
            // The same synchronisation as SavePictureCategory, keyed on Keys instead of
            // Categoryid.
            IList<Sys_shopShip> entityListByWhere = session.GetEntityListByWhere<Sys_shopShip>(sql, parameterValues);
            Sys_shopShip sys_shopShip = null;
            try
            {
                session.BeginTransaction();
                if (ships.Count > 0)
                {
                    for (int i = 0; i < ships.Count; i++)
                    {
                        // The match requires Keys equal, ignoring case, and the same Shopid. New
                        // rows get both Crtdate and Modifydate, while updated rows only get
                        // Modifydate.
                        sys_shopShip = this.FindShopShip(entityListByWhere, ships[i]);
                        if (sys_shopShip == null)
                        {
                            ships[i].Crtdate = new DateTime?(DateTime.Now);
                            ships[i].Modifydate = new DateTime?(DateTime.Now);
                            ships[i].Shopid = shopId;
                            session.Insert<Sys_shopShip>(ships[i]);
                        }
                        else
                        {
                            ships[i].Id = sys_shopShip.Id;
                            ships[i].Shopid = shopId;
                            ships[i].Modifydate = new DateTime?(DateTime.Now);
                            session.UpdateByKey<Sys_shopShip>(ships[i]);
                            entityListByWhere.Remove(sys_shopShip);
                        }
                    }
                }
                string text = Sys_shopShip.ConnectValuesWithChar(entityListByWhere, ",", WrapCharType.BRACKET, true);
                if (!string.IsNullOrEmpty(text))
                {
                    sql = "Id in(" + text + ")";
                    session.DeleteByWhere<Sys_shopShip>(sql, null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }

        // 保存店铺服务信息
        //
        // 参数：
        //   sorts:
        //     店铺服务信息集合
        //
        //   shopId:
        //     店铺编号
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveShopSort(IList<Sys_shopSort> sorts, int shopId)
        {
            // Null returns without changes, and an empty list deletes every stored sort of the
            // shop.
            if (sorts == null)
            {
                return;
            }
            Renrafen.DataUtil.Session session = this.CreateSession();
            string sql = "ShopId=?";
            object[] parameterValues = new object[]
            {
                shopId
            };
            // This load has no IsDelete filter, so soft-deleted rows can be matched and then
            // restored by the Isdelete = 0 below.
            IList<Sys_shopSort> entityListByWhere = session.GetEntityListByWhere<Sys_shopSort>(sql, parameterValues);
            Sys_shopSort sys_shopSort = null;
            try
            {
                session.BeginTransaction();
                if (sorts.Count > 0)
                {
                    for (int i = 0; i < sorts.Count; i++)
                    {
                        // Shopid is set before FindShopSort because the match also requires Shopid
                        // equality with the loaded rows.
                        sorts[i].Shopid = shopId;
                        sys_shopSort = this.FindShopSort(entityListByWhere, sorts[i]);
                        if (sys_shopSort == null)
                        {
                            sorts[i].Crtdate = new DateTime?(DateTime.Now);
                            sorts[i].Modifydate = new DateTime?(DateTime.Now);
                            sorts[i].Shopid = shopId;
                            // The returned entity replaces the list entry, so
                            // UpdateShopSortParents later works on what Insert returned.
                            sorts[i] = session.Insert<Sys_shopSort>(sorts[i]);
                        }
                        else
                        {
                            sorts[i].Id = sys_shopSort.Id;
                            sorts[i].Shopid = shopId;
                            sorts[i].Modifydate = new DateTime?(DateTime.Now);
                            sorts[i].Isdelete = 0;
                            // As with inserts, the entry is replaced by what UpdateByKey returns.
                            sorts[i] = session.UpdateByKey<Sys_shopSort>(sorts[i]);
                            entityListByWhere.Remove(sys_shopSort);
                        }
                    }
                }
               // This must follow the loop, because parents are resolved among the saved entries
               // and each entry is written again with its Path, Parent, Parentid and Sortlevels.
               // It runs before the delete and inside the same transaction.
               this.UpdateShopSortParents(sorts, session);
                string text = Sys_shopSort.ConnectValuesWithChar(entityListByWhere, ",", WrapCharType.BRACKET, true);
                if (!string.IsNullOrEmpty(text))
                {
                    sql = "Id in(" + text + ")";
                    session.DeleteByWhere<Sys_shopSort>(sql, null);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                session.Rollback();
                Log.WriteLog(ex);
                throw ex;
            }
        }
        #endregion

        #region 子方法
        // 从图片分类数组查找匹配的图片分类
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Sys_pictureCategory FindPictureCategory(IList<Sys_pictureCategory> list, Sys_pictureCategory item)
        {
            // Returns null for a null or empty list or a null item, which the Save methods treat
            // as a new row to insert.
            if (list == null || list.Count <= 0 || item == null)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // With ignoreCase true, "Abc" and "ABC" count as the same category; the first
                // match wins.
                if (string.Compare(list[i].Categoryid, item.Categoryid, true) == 0
                    && list[i].Shopid == item.Shopid)
                {
                    return list[i];
                }
            }
            return null;
        }

        // 从店铺物流数组查键匹配的店铺物流
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Sys_shopShip FindShopShip(IList<Sys_shopShip> list, Sys_shopShip item)
        {
            if (list == null || list.Count <= 0 || item == null)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // Shipping rows match on Keys, ignoring case, together with Shopid.
                if (string.Compare(list[i].Keys, item.Keys, true) == 0
                    && list[i].Shopid == item.Shopid)
                {
                    return list[i];
                }
            }
            return null;
        }

        // 从指定的店铺服务数组里查找键匹配的店铺服务
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Sys_shopSort FindShopSort(IList<Sys_shopSort> list, Sys_shopSort item)
        {
            if (list == null || list.Count <= 0 || item == null)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // Sorts match on Apikey, ignoring case, together with Shopid.
                if (string.Compare(list[i].Apikey, item.Apikey, true) == 0
                    && list[i].Shopid == item.Shopid)
                {
                    return list[i];
                }
            }
            return null;
        }
        #endregion
        // 从指定的店铺服务数组里查找Apikey匹配的店铺服务
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Sys_shopSort FindShopSortByApikey(IList<Sys_shopSort> list, int apikey)
        {
            // An apikey at or below 0 means no parent and returns null at once.
            if (list == null || list.Count <= 0 || apikey <= 0)
            {
                return null;
            }
            for (int i = 0; i < list.Count; i++)
            {
                // The int is compared as text, so 12 matches an Apikey of "12". The first match
                // wins, and Shopid is not checked here.
                if (string.Compare(list[i].Apikey, apikey.ToString(), true) == 0)
                {
                    return list[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Resolves each sort's parent: on entry Parentid holds the parent's Apikey number, and on
        /// exit it holds the parent's database Id. Example: an entry with Parentid 12, where the
        /// list holds Apikey "12", Sortname "Shoes" and Id 305, gets Path and Parent "Shoes",
        /// Parentid 305 and Sortlevels 2. With no such entry it becomes a level-1 root with empty
        /// Path and Parent and Parentid 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateShopSortParents(IList<Sys_shopSort> sorts, Renrafen.DataUtil.Session session)
        {
            if (sorts == null || sorts.Count <= 0)
            {
                return;
            }
            Sys_shopSort sys_shopSort = null;
            for (int i = 0; i < sorts.Count; i++)
            {
                sys_shopSort = this.FindShopSortByApikey(sorts, sorts[i].Parentid);
                if (sys_shopSort == null)
                {
                    sorts[i].Path = "";
                    sorts[i].Parent = "";
                    sorts[i].Parentid = 0;
                    sorts[i].Sortlevels = 1;
                }
                else
                {
                    sorts[i].Path = sys_shopSort.Sortname;
                    sorts[i].Parent = sys_shopSort.Sortname;
                    sorts[i].Parentid = sys_shopSort.Id;
                    sorts[i].Sortlevels = 2;
                }
                // Each entry is written back through the caller's session, so these updates are
                // part of SaveShopSort's transaction.
                session.UpdateByKey<Sys_shopSort>(sorts[i]);
            }
        }



  #region 蘑菇街店铺服务相关接口
        /// <summary>
        ///删除指定店铺的蘑菇街店铺服务信息。
        /// </summary>
        /// <param name="shopId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMGJShopSortByShopId(int shopId)
        {
            // Removes every sort row of the shop with DeleteByWhere, whatever its IsDelete value,
            // and opens no transaction.
            Session session = this.CreateSession();
            session.DeleteByWhere<Sys_shopSort>("ShopId=?", new object[]
            {
                shopId
            });
        }

        /// <summary>
        /// 保存单条蘑菇街店铺服务信息到数据库，并将自动生成的ID值设置到店铺服务对象上返回
        /// </summary>
        /// <param name="shopSort"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopSort SaveMGJShopSortByShopSort(Sys_shopSort shopSort)
        {
            Session session = this.CreateSession();
            Sys_shopSort result = null;
            // A null sort or one with an empty Apikey is not saved, and null is returned.
            bool flag = shopSort == null || string.IsNullOrEmpty(shopSort.Apikey);
            Sys_shopSort result2;
            if (flag)
            {
                result2 = result;
            }
            else
            {
                shopSort.Crtdate = new DateTime?(DateTime.Now);
                shopSort.Modifydate = new DateTime?(DateTime.Now);
                // Both timestamps are set to now before inserting, and the caller gets back the
                // object Insert returns.
                result2 = session.Insert<Sys_shopSort>(shopSort);
            }
            return result2;
        }
        #endregion

        #region 蘑菇街销店铺服务相关接口
        /// <summary>
        ///删除指定店铺的蘑菇街销店铺服务信息。
        /// </summary>
        /// <param name="shopId"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteMGJXDShopSortByShopId(int shopId)
        {
            // The same statement as DeleteMGJShopSortByShopId: all Sys_shopSort rows of the shop
            // are removed, whichever MGJ method created them.
            Session session = this.CreateSession();
            session.DeleteByWhere<Sys_shopSort>("ShopId=?", new object[]
            {
                shopId
            });
        }

        /// <summary>
        /// 保存单条蘑菇街销店铺服务信息到数据库，并将自动生成的ID值设置到店铺服务对象上返回
        /// </summary>
        /// <param name="shopSort"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Sys_shopSort SaveMGJXDShopSortByShopSort(Sys_shopSort shopSort)
        {
            Session session = this.CreateSession();
            Sys_shopSort result = null;
            // The same rule as SaveMGJShopSortByShopSort: a null sort or an empty Apikey yields
            // null and nothing is inserted.
            bool flag = shopSort == null || string.IsNullOrEmpty(shopSort.Apikey);
            Sys_shopSort result2;
            if (flag)
            {
                result2 = result;
            }
            else
            {
                shopSort.Crtdate = new DateTime?(DateTime.Now);
                shopSort.Modifydate = new DateTime?(DateTime.Now);
                result2 = session.Insert<Sys_shopSort>(shopSort);
            }
            return result2;
        }

        #endregion
    }
}
