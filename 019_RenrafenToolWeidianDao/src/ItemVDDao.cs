/*
 * Data access for WeiDian items created by transfers: listing them, reading and rewriting their
 * pictures, properties, sell properties, content and shop sorts, and clearing them out. Each
 * method takes a fresh Session from BaseDao. UpdateSpPictures and ClearTransInfo run several
 * statements inside one transaction on that single session, so a failure undoes the partial
 * changes. GetSpItemList uses GetTargetItemId to turn transfer records into a comma-separated id
 * list for an IN clause, and ClearTransInfo builds similar lists in batches. The other methods are
 * single queries or key-based updates, inserts and deletes.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.Weidian.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.Weidian.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.Weidian.Dao
{
    public class ItemVDDao : BaseDao, IItemVDDao
    {
        /// <summary>
        /// 获取宝贝列表
        /// </summary>
        public IList<Sp_item> GetSpItemList()
        {
            // The result starts as an empty list rather than null, so callers get an empty list
            // when there are no transfer records.
            IList<Sp_item> result = new List<Sp_item>();

            Session session = Session;
            if (session != null)
            {
                // The condition 0 = 0 is always true, so every transfer record is read, ordered by
                // Integrity, and not only the current user's records.
                IList<Sp_transferRecord> list = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);
                string targetItemIds = GetTargetItemId(list);
                // With no records the id string is empty, and the query is skipped because "id
                // in()" is not valid SQL.
                if (!string.IsNullOrEmpty(targetItemIds))
                {
                    // The ids come from GetTargetItemId; for example, "5,9" produces "id in(5,9)".
                    result = session.GetEntityListByWhere<Sp_item>("id in(" + targetItemIds + ")");
                }
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝商品
        /// </summary>
        public Sp_item GetSpItem(int itemId)
        {
            Sp_item result = null;

            Session session = Session;
            if (session != null)
            {
                // Matches on the logged-in user, the WeiDian system id and the item id, so an item
                // belonging to another user or system is not found even if its id exists.
                result = session.GetFristEntityByWhere<Sp_item>("renrafenUserName={0}and sysId={1} and id={2}", CurrentLoginUser.UserName, (int)ProductSysEnum.WeiDian, itemId);
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝图片列表
        /// </summary>
        public IList<VDSp_pictures> GetSppicturesList(int itemId)
        {
            IList<VDSp_pictures> result = null;

            Session session = Session;
            if (session != null)
            {
                // Skips pictures that have a non-null keys value; GetAllSppicturesList is the
                // variant that keeps them.
                result = session.GetEntityListByWhere<VDSp_pictures>("itemid={0} and keys is null order by picindex ", itemId);
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝图片列表
        /// </summary>
        public IList<VDSp_pictures> GetAllSppicturesList(int itemId)
        {
            IList<VDSp_pictures> result = null;

            Session session = Session;
            if (session != null)
            {
                // Returns every picture of the item, keyed or not, ordered by picindex.
                result = session.GetEntityListByWhere<VDSp_pictures>("itemid={0} order by picindex ", itemId);
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝自定义属性列表
        /// </summary>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> result = null;

            Session session = Session;
            if (session != null)
            {
                // Limited to the WeiDian system id and ordered by id so the list comes back in a
                // stable order.
                result = session.GetEntityListByWhere<Sp_sellProperty>("itemid={0} and sysId={1} order by id", itemId, (int)(ProductSysEnum.WeiDian));

            }
            return result;
        }

        /// <summary>
        /// 修改宝贝商品
        /// </summary>
        public void UpdateSpItem(Sp_item spitem)
        {
            Session session = Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_item>(spitem);
            }
        }

        /// <summary>
        /// 修改商品图片
        /// </summary>
        public void UpdateSpPictures(IList<VDSp_pictures> spPicturesList, int itemId)
        {
            Session session = Session;
            bool inTransaction = false;
            try
            {
                // A negative id returns before any transaction starts, and the stored pictures
                // stay untouched.
                if (itemId < 0)
                {
                    return;
                }

                session.BeginTransaction();
                // This flag records that a transaction is open, so the catch block only rolls back
                // a transaction that was actually begun.
                inTransaction = true;
                // Replacement is delete-then-insert: every existing picture row for the item is
                // removed, then each picture in the list is inserted. An empty list leaves the
                // item with no pictures. A null list throws in the loop, and the delete is rolled
                // back.
                session.DeleteByWhere<VDSp_pictures>("ItemId={0}", itemId);

                foreach (var item in spPicturesList)
                {
                    session.Insert<VDSp_pictures>(item);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Errors are logged, the replacement is rolled back and the error is thrown again
                // to the caller.
                Log.WriteLog("删除更新图片信息出错！" + ex);
                if (inTransaction)
                {
                    session.Rollback();
                }
                throw;
            }
        }

        /// <summary>
        /// 修改自定义属性
        /// </summary>
        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 删除自定义属性
        /// </summary>
        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = Session;
            if (session != null)
            {
                // Deletes the row that matches the entity's key.
                session.DeleteByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 删除自定义属性
        /// </summary>
        public void DeleteSpsellProperty(int id)
        {
            Session session = Session;
            if (session != null)
            {
                // Deletes by id through a where condition, so only the id is needed and no entity
                // has to be loaded first.
                session.DeleteByWhere<Sp_sellProperty>(" id={0}", id);
            }
        }

        /// <summary>
        /// 插入自定义属性
        /// </summary>
        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = Session;
            if (session != null)
            {
                // Inserts one sell property row as given; Itemid must already be set by the
                // caller.
                session.Insert<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 转换记录
        /// </summary>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord result = null;

            Session session = Session;
            if (session != null)
            {
                // Same lookup as in CommonCheckDao: the logged-in user, the WeiDian target system
                // and this item as target. The first match is taken.
                result = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and targetsysId={1} and targetItemId={2}", CurrentLoginUser.UserName, (int)(ProductSysEnum.WeiDian), itemId);
            }
            return result;
        }

        /// <summary>
        /// 修改转换记录
        /// </summary>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            Session session = Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_transferRecord>(trans);
            }
        }

        /// <summary>
        /// 清除已转换不需要的信息
        /// </summary>
        public void ClearTransInfo()
        {
            Session session = Session;

            // Collects the ids of every item that any transfer record names as a target, for all
            // users.
            IList<int> itemIds = session.GetIdListByWhere<Sp_item>("id IN (SELECT  targetItemId FROM sp_transferRecord )");

            if (itemIds != null && itemIds.Count > 0)
            {
                try
                {
                    session.BeginTransaction();
                    string itemIdsStr = string.Empty;
                    // The batch size keeps each IN list at no more than 500 ids.
                    int pageSize = 500;//最大批量删除为500
                    for (int i = 0; i < itemIds.Count; i++)
                    {
                        if (string.IsNullOrEmpty(itemIdsStr))
                        {
                            itemIdsStr = itemIds[i].ToString();
                        }
                        else
                        {
                            itemIdsStr = itemIdsStr + "," + itemIds[i].ToString();
                        }

                        // Because 0 % 500 is 0, the first flush holds only the id at index 0.
                        // Later flushes happen at indexes 500, 1000 and so on, and at the last
                        // index. For 1200 ids the batches are index 0, indexes 1 to 500, 501 to
                        // 1000, and 1001 to 1199.
                        if (i % pageSize == 0 || i == itemIds.Count - 1)
                        {
                            // Each batch removes the items plus their pictures, properties, sell
                            // properties and content. The transfer records themselves are not
                            // deleted here.
                            session.DeleteByWhere<Sp_item>("Id in (" + itemIdsStr + ")");
                            session.DeleteByWhere<VDSp_pictures>("ItemId in (" + itemIdsStr + ")");
                            session.DeleteByWhere<Sp_property>("ItemId in (" + itemIdsStr + ")");
                            session.DeleteByWhere<Sp_sellProperty>("ItemId in (" + itemIdsStr + ")");
                            session.DeleteByWhere<Sp_itemContent>("ItemId in (" + itemIdsStr + ")");
                            // Clearing the string lets the next batch start with the next id and
                            // no leading comma.
                            itemIdsStr=string.Empty;
                        }
                        
                    }

                    session.Commit();

                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    // Rolls back every batch deleted so far, because all the batches share the one
                    // transaction begun above.
                    session.Rollback();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 插入店铺分类信息
        /// </summary>
        public void InsertShopSort(Sp_shopSort shopSort)
        {
            Session session = Session;
            session.Insert<Sp_shopSort>(shopSort);
        }

        /// <summary>
        /// 清空店铺分类信息
        /// </summary>
        public void DeleteShopSort()
        {
            Session session = Session;
            session.DeleteByWhere<Sp_shopSort>();
        }

        /// <summary>
        /// 获取店铺分类信息
        /// </summary>
        public IList<Sp_shopSort> GetShopSortList()
        {
            IList<Sp_shopSort> shopSortList = new List<Sp_shopSort>();
            Session session = Session;
            if (session != null)
            {
                shopSortList = session.GetEntityListByWhere<Sp_shopSort>();
            }
            return shopSortList;
        }

        /// <summary>
        /// Joins the Targetitemid of each record with commas; for example, records with 5 and 9
        /// give "5,9". A null or empty list gives an empty string, which GetSpItemList checks
        /// before it queries.
        /// </summary>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            string targetItemIds = string.Empty;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // The first id is written without a comma, and each later id is appended after
                    // a comma.
                    if (string.IsNullOrEmpty(targetItemIds))
                    {
                        targetItemIds = list[i].Targetitemid.ToString();
                    }
                    else
                    { 
                        targetItemIds = targetItemIds+","+list[i].Targetitemid.ToString();
                    }
                }
            }
            return targetItemIds;
        }

        /// <summary>
        /// 获取宝贝属性列表
        /// </summary>
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            IList<Sp_property> result = null;

            Session session = Session;
            if (session != null)
            {
                // Like the sell properties, item properties are limited to the WeiDian system id.
                result = session.GetEntityListByWhere<Sp_property>("itemid={0} and sysId={1}", itemId, (int)(ProductSysEnum.WeiDian));
            }
            return result;
        }

        /// <summary>
        /// 删除宝贝自定义属性信息
        /// </summary>
        public void DeleteSpSellProInfoToItemId(int itemId)
        {
            Session session = Session;
            if (session != null)
            {
                // Removes every WeiDian sell property of the item in one statement, unlike
                // DeleteSpsellProperty, which removes a single row.
                session.DeleteByWhere<Sp_sellProperty>("itemid={0} and sysId={1}", itemId, (int)(ProductSysEnum.WeiDian));
            }
        }

        /// <summary>
        /// 删除宝贝属性信息
        /// </summary>
        public void DeleteSpProInfoToItemId(int itemId)
        {
            Session session = Session;
            if (session != null)
            {
                // Removes every WeiDian item property of the item in one statement.
                session.DeleteByWhere<Sp_property>("itemid={0} and sysId={1}", itemId, (int)(ProductSysEnum.WeiDian));
            }
        }

        /// <summary>
        /// 插入宝贝属性
        /// </summary>
        public void InsertSpProperty(Sp_property spProperty)
        {
            Session session = Session;
            if (session != null)
            {
                session.Insert<Sp_property>(spProperty);
            }
        }

        /// <summary>
        /// 获取采集的商品详情信息
        /// </summary>
        public Sp_itemContent GetItemContent(int itemId)
        {
            Sp_itemContent result = null;

            Session session = Session;
            if (session != null)
            {
                // Looks up content by item id alone, with no user or system filter, and takes the
                // first match.
                result = session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            return result;
        }

        /// <summary>
        /// 修改采集的商品详情
        /// </summary>
        public void UpdateSpItemContent(Sp_itemContent spItemContent)
        {
            Session session = Session;
            if (session != null)
            {
                // Updates the content row that matches the entity's key.
                session.UpdateByKey<Sp_itemContent>(spItemContent);
            }
        }
    }
}
