/*
 * Reads and writes the item, picture, sale property, system-sort, item note and transfer record
 * tables through the Session from BaseDao. Each method reads Session once, so each call works on
 * its own new session. Only UpdateSpPictures and ClearTransInfo group several writes into one
 * transaction. Items are found through transfer records: GetSpItemList joins their target item ids
 * into a comma list with GetTargetItemId and loads the items in that list, and ClearTransInfo
 * deletes every transfer target item and its child rows in batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.QuaveZa.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.QuaveZa.Dao
{
    /// <summary>
    /// 有赞物品属性黄瓜发布的dao类
    /// </summary>
    public class ItemQuaveZaDao : BaseDao, IItemQuaveZaDao
    {
        #region IItemQuaveZaDao 成员

        /// <summary>
        /// 获取物品属性列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList()
        {
            // Starts as an empty list, so the caller gets an empty list rather than null when no
            // transfer record exists.
            IList<Sp_item> spItemList = new List<Sp_item>();
            Session session = this.Session;

            if (session != null)
            {
                // The condition 0 = 0 is always true, so every transfer record is returned. It is
                // there only so the order by Integrity clause can follow a where.
                IList<Sp_transferRecord>  transList = session.GetEntityListByWhere<Sp_transferRecord>("0 = {0} order by Integrity", 0);

                // For example, records targeting items 5, 9 and 12 give "5,9,12". Duplicate
                // targets stay in the string.
                string targetItems = GetTargetItemId(transList);

                // Skips the item query when there are no transfer records, which leaves the empty
                // list from above.
                if (!string.IsNullOrEmpty(targetItems))
                {
                    // This query has no order by, so the Integrity order of the transfer records
                    // does not carry over to the returned items.
                    spItemList = session.GetEntityListByWhere<Sp_item>("id in(" + targetItems + ")");
                }
            }
            return spItemList;
        }

        /// <summary>
        /// 获取物品属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItem(int itemId)
        {
            Sp_item spitem = null;
            Session session = this.Session;
            if (session != null)
            {
                // Matches the id only among the logged-in user's rows with sysId 22, so an item
                // with this id under another user or sysId is not returned.
                spitem = session.GetFristEntityByWhere<Sp_item>("renrafenUserName={0}and sysId={1} and id={2}",
                    CurrentLoginUser.UserName, 22, itemId);
            }
            return spitem;
        }

        /// <summary>
        /// 获取商品图片列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_pictures> GetSppicturesList(int itemId)
        {
            IList<Sp_pictures> sppicturesList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Pictures come back in picindex order, with no sysId filter.
                return session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex ", itemId);
            }
            return sppicturesList;
        }

        /// <summary>
        /// 获取物品销售属性列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpsellPropertyList(int itemId)
        {
            IList<Sp_sellProperty> spsellPropertyList = null;
            Session session = this.Session;
            if (session != null)
            {
                // Unlike the picture query above, this also requires sysId 22.
                return session.GetEntityListByWhere<Sp_sellProperty>("itemid={0} and sysId={1}", itemId, 22);
            }
            return spsellPropertyList;
        }

        /// <summary>
        /// 更新物品信息
        /// </summary>
        /// <param name="spitem"></param>
        public void UpdateSpItem(Sp_item spitem)
        {
            Session session = this.Session;
            if (session != null)
            {
                // The row to change is found by the key of the passed entity.
                session.UpdateByKey<Sp_item>(spitem);
            }
        }

        /// <summary>
        /// 更新图片
        /// </summary>
        /// <param name="spPicturesList"></param>
        /// <param name="itemId"></param>
        public void UpdateSpPictures(IList<Sp_pictures> spPicturesList, int itemId)
        {
            Session session = this.Session;
            try
            {
                // A negative id returns before the transaction starts, so nothing changes. Zero
                // still goes through.
                if (itemId < 0)
                {
                    return;
                }
                session.BeginTransaction();
                // Old pictures are deleted before the new set is inserted, so the item's pictures
                // end up as exactly the given list. A null list throws in the loop, and the
                // delete is rolled back.
                session.DeleteByWhere<Sp_pictures>("ItemId={0}", itemId);
                foreach (Sp_pictures pic in spPicturesList)
                {
                    session.Insert<Sp_pictures>(pic);
                }
                // The delete, the inserts and this update share one session and one transaction.
                // A failure partway rolls back the earlier steps.
                Sp_item spItem = session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);

                //取第一张图片本地路径作为商品属性中的照片
                IList<Sp_pictures> list = session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picindex ", itemId);
                // When the item has no pictures after the rewrite, Photo keeps its old value
                // instead of being cleared.
                if (list != null && list.Count > 0)
                {
                    // Reading after the inserts means the lowest picindex of the new set decides
                    // the photo, not the order of the passed list.
                    spItem.Photo = list[0].Localpath;
                }

                // The item row is rewritten even when Photo did not change.
                session.UpdateByKey<Sp_item>(spItem);
                session.Commit();
            }
            catch (Exception e)
            {
                // The error is logged and the work rolled back, but nothing is rethrown. The
                // caller cannot tell that the pictures were left as they were, unlike in
                // ClearTransInfo.
                Log.WriteLog("删除更新图片信息出错！" + e);
                if (session != null)
                {
                    session.Rollback();
                }
            }
        }

        /// <summary>
        /// 更新销售属性
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void UpdateSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 删除销售信息
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void DeleteSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = this.Session;
            if (session != null)
            {
                // Removes the one row matched by the entity's key.
                session.DeleteByKey<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 根据物品id删除销售信息
        /// </summary>
        /// <param name="itemId"></param>
        public void DeleteSpSellProInfoToItemId(int itemId)
        {
            Session session = this.Session;
            if (session != null)
            {
                // Removes every sale property of the item, whatever its sysId.
                session.DeleteByWhere<Sp_sellProperty>("itemid={0}", itemId);
            }
        }

        /// <summary>
        /// 插入销售属性
        /// </summary>
        /// <param name="spsellProperty"></param>
        public void InsertSpsellProperty(Sp_sellProperty spsellProperty)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.Insert<Sp_sellProperty>(spsellProperty);
            }
        }

        /// <summary>
        /// 获取物品转移记录根据物品ID
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_transferRecord GetSptransferRecord(int itemId)
        {
            Sp_transferRecord spTransferRecord = null;
            Session session = this.Session;
            if (session != null)
            {
                // Looks the record up from the target side: the row whose targetItemId is this id
                // and whose targetsysId is 22 for the logged-in user.
                spTransferRecord = session.GetFristEntityByWhere<Sp_transferRecord>("renrafenUserName={0}and targetsysId={1} and targetItemId={2}",
                    CurrentLoginUser.UserName, 22, itemId);
            }
            return spTransferRecord;
        }

        /// <summary>
        /// 获取物品转移记录
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GetSptransferRecordList()
        {
            IList<Sp_transferRecord> spTransferRecord = null;
            Session session = this.Session;
            if (session != null)
            {
                // No where clause or argument is given, and there is no user or sysId filter.
                spTransferRecord = session.GetEntityListByWhere<Sp_transferRecord>(null, null);
            }
            return spTransferRecord;
        }

        /// <summary>
        /// 更新物品转移记录
        /// </summary>
        /// <param name="trans"></param>
        public void UpdateSptransferRecord(Sp_transferRecord trans)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_transferRecord>(trans);
            }
        }

        /// <summary>
        /// 清除转移记录对应的商品及其关联信息
        /// </summary>
        public void ClearTransInfo()
        {
            // Unlike the other methods, this one uses the session without a null check.
            Session session = this.Session;

            // Collects the ids of items that are the target of any transfer record, for all users.
            // This read runs before the transaction begins.
            IList<int> itemIdList = session.GetIdListByWhere<Sp_item>("id IN (SELECT  targetItemId FROM sp_transferRecord )");
            // With no target items, the method returns before any transaction is opened.
            if (itemIdList==null || itemIdList.Count<=0)
            {
                return;
            }

            try
            {
                session.BeginTransaction();
                // Holds the comma list of ids for the current batch only.
                string conditionIds = string.Empty;
                for (int i = 0; i < itemIdList.Count;i++)
                {
                    if (string.IsNullOrEmpty(conditionIds))
                    {
                        conditionIds = itemIdList[i].ToString();
                    }
                    else
                    {
                        conditionIds += "," + itemIdList[i].ToString();
                    }
                    
                    // The first flush happens at i = 0 with one id. Later flushes come at every
                    // multiple of 500 and at the last index. For 1201 ids (i = 0 to 1200), the
                    // batches hold 1, 500, 500 and 200 ids. A single id is flushed once, because i
                    // = 0 is also the last index.
                    if(i%500==0 || i ==itemIdList.Count - 1)
                    {
                        // The item row and its pictures, sale properties, system-sort rows and
                        // notes are all deleted by the same id list.
                        session.DeleteByWhere<Sp_item>("Id in (" + conditionIds + ")");
                        session.DeleteByWhere<Sp_pictures>("ItemId in (" + conditionIds + ")");
                        session.DeleteByWhere<Sp_sellProperty>("ItemId in (" + conditionIds + ")");
                        session.DeleteByWhere<Sp_sysSort>("ItemId in (" + conditionIds + ")");
                        session.DeleteByWhere<Sp_itemContent>("ItemId in (" + conditionIds + ")");
                        // Resetting here lets the next id start a fresh list with no leading
                        // comma.
                        conditionIds =string.Empty;
                    }
                }
                // Commit only runs after every batch, so either all batches are deleted or the
                // rollback below undoes them all.
                session.Commit();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                // Rethrows after the rollback, so the caller sees the failure.
                throw e;
            }
        }

        /// <summary>
        /// 获取系统所属
        /// </summary>
        /// <returns></returns>
        public Sp_sysSort getSysSort(int itemId)
        {
            Sp_sysSort spSysSort = null;
            Session session = this.Session;
            if (session != null)
            {
                // Returns the first system-sort row for the item with sysId 22.
                spSysSort = session.GetFristEntityByWhere<Sp_sysSort>("sysId={0} and itemId={1}", 22, itemId);
            }
            return spSysSort;
        }

        /// <summary>
        /// 更新系统所属
        /// </summary>
        /// <param name="sysSort"></param>
        public void UpdateSysSort(Sp_sysSort sysSort)
        {
            Session session = this.Session;
            if (session != null)
            {
                session.UpdateByKey<Sp_sysSort>(sysSort);
            }
        }

        /// <summary>
        /// 获取商品备注
        /// </summary>
        public Sp_itemContent GetSpitemContent(int itemId)
        {
            Session session = this.Session;
            // When there is no session, the caller gets an empty instance instead of null.
            // Otherwise the query result is returned as is.
            Sp_itemContent content = new Sp_itemContent();
            if (session != null)
            {
                return session.GetFristEntityByWhere<Sp_itemContent>(" itemid={0}", itemId);
            }
            return content;
        }

        /// <summary>
        /// 更新商品备注
        /// </summary>
        /// <param name="itemContent"></param>
        public void UpdateSpitemContent(Sp_itemContent itemContent)
        {
            Session session = this.Session;
            session.UpdateByKey<Sp_itemContent>(itemContent);
        }

        /// <summary>
        /// Joins each record's Targetitemid with commas, in list order. For example, targets 4 then
        /// 8 give "4,8". A null or empty list gives an empty string, and callers use that to skip
        /// their query.
        /// </summary>
        public string GetTargetItemId(IList<Sp_transferRecord> list)
        {
            string items = string.Empty;
            if (list != null && list.Count>0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrEmpty(items))
                    {
                        items = list[i].Targetitemid.ToString();
                    }
                    else
                    {
                        items += "," + list[i].Targetitemid.ToString();
                    }
                }
                
            }
            return items;
        }

        #endregion
    }
}
