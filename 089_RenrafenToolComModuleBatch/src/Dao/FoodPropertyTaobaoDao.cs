/*
 * Data access for the Taobao food-property batch edit. It loads items by key, looks up an item's
 * Sp_sysSort row, and reads or upserts its Sp_foodSecurity row matched on itemid.
 * UpdateFoodProperty writes the whole list in one transaction on the shared Session, inserting
 * rows that do not exist yet and updating by itemid those that do. Any failure logs, rolls back
 * the batch and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IDao.QEntity;
using QEntity = Renrafen.Tool.ComModule.Batch.IDao.QEntity;
using Renrafen.DataUtil;
using DbEntity = Renrafen.Tool.ComModule.DbEntity;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 功能描述：设置淘宝元素食品Dao
    /// 创建日期：2013年3月6日
    /// </summary>
    internal class FoodPropertyTaobaoDao : CommonBaseDao, IFoodPropertyTaobaoDao
    {
        /// <summary>
        /// 功能描述：取得商品列表
        /// 创建日期：2013年3月6日
        /// </summary>
        /// <param name="itemIds">商品编号</param>
        /// <returns>商品列表</returns>
        public IList<DbEntity.Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<DbEntity.Sp_item> itemList = new List<DbEntity.Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }

            DbEntity.Sp_item item = null;

            foreach (int id in itemIds)
            {
                // Same per-id fetch by key as the other item lookups, but asking for the id, name
                // and shopId fields; missing or non-positive ids are dropped.
                item = this.Session.GetEntityByKey<DbEntity.Sp_item>(id,
                                                                        "id",
                                                                        "name",
                                                                        "shopId");
                if (item != null && item.Id > 0)
                {
                    itemList.Add(item);
                }
            }

            return itemList;
        }

        /// <summary>
        /// 功能描述：取得内部类目
        /// 创建日期：2013年3月6日
        /// </summary>
        /// <param name="itemid">商品编号</param>
        /// <returns>内部类目</returns>
        public DbEntity.Sp_sysSort GetSysSort(int itemid)
        {
            // Returns the first row whose itemid matches, or null when the item has none, so
            // callers must handle null.
            DbEntity.Sp_sysSort sysSort = this.Session.GetFristEntityByWhere<DbEntity.Sp_sysSort>("itemid = {0}",
                                                                                                    itemid);
            return sysSort;
        }

        /// <summary>
        /// 功能描述：更新食品属性
        /// 创建日期：2013年3月6日
        /// </summary>
        /// <param name="list">食品属性列表</param>
        public void UpdateFoodProperty(IList<DbEntity.Sp_foodSecurity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Session session = this.Session;

            try
            {
                // A null or empty list has already returned, so no transaction is opened for it.
                session.BeginTransaction();

                DbEntity.Sp_foodSecurity spFoodSecurity;

                foreach (DbEntity.Sp_foodSecurity entity in list)
                {
                    // Upsert keyed on itemid: this lookup decides between Insert and
                    // UpdateByWhere. Both run inside the open transaction, so the batch commits or
                    // rolls back as one.
                    spFoodSecurity = session.GetFristEntityByWhere<DbEntity.Sp_foodSecurity>("itemid={0}", entity.Itemid);
                    if(spFoodSecurity == null)
                    {
                        session.Insert<DbEntity.Sp_foodSecurity>(entity);
                    }
                    else
                    {
                        session.UpdateByWhere<DbEntity.Sp_foodSecurity>(entity, "itemid={0}", entity.Itemid);
                    }                  
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // The exception is logged before rollback and then passed back to the caller.
                Log.WriteLog(ex);
                session.Rollback();

                throw ex;
            }
        }

        /// <summary>
        /// 功能描述：取得食品属性
        /// 创建日期：2013年3月7日
        /// </summary>
        /// <param name="itemId">商品编号</param>
        /// <returns>食品属性</returns>
        public DbEntity.Sp_foodSecurity GetSpFoodSecurity(int itemId)
        {
            DbEntity.Sp_foodSecurity ret;
            // Never returns null: when no row exists for itemId a new blank entity is returned.
            // Otherwise the row is fetched a second time to be returned.
            if (this.Session.GetFristEntityByWhere<DbEntity.Sp_foodSecurity>("itemid={0}", itemId) == null)
            {
                ret = new DbEntity.Sp_foodSecurity();
            }
            else
            {
                ret = this.Session.GetFristEntityByWhere<DbEntity.Sp_foodSecurity>("itemid={0}", itemId);
            }
            return ret;
        }
    }
}
