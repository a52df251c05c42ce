/*
 * Loads items by id for a batch sell-type edit and writes edited items back. GetItemList fetches
 * each id one at a time through the base class's Session. It keeps only items with State 2, so the
 * caller may get fewer items than ids, in input order. UpdateItemList runs every update in one
 * transaction: either all are committed, or a failure is logged, rolled back and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 拍拍批量修改出售方式数据访问类
    /// </summary>
    class SellTypePaipaiDao : CommonBaseDao, ISellTypePaipaiDao
    {
        /// <summary>
        /// 根据宝贝id集合，获取宝贝实体类集合
        /// </summary>
        /// <param name="itemIds">宝贝id集合</param>
        /// <returns>宝贝实体类集合</returns>
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            // Null or empty input returns an empty list, never null.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }
            Session session = this.Session;
            Sp_item item;
            foreach (int itemId in itemIds)
            {
                // The column names id, name, sellTypeName and state are passed with the key. Null
                // results, a non-positive Id or any State other than 2 are dropped: ids [5, 6]
                // where item 6 has State 1 yield one item.
                item = session.GetEntityByKey<Sp_item>(itemId, "id", "name", "sellTypeName", "state");
                //宝贝状态为2时才添加到实体类集合中
                if (item != null && item.Id > 0 && item.State == 2)
                {
                    itemList.Add(item);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 更新宝贝实体类集合
        /// </summary>
        /// <param name="list">宝贝实体类集合</param>
        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = this.Session;
            try
            {
                // All updates share one transaction, so a failure part-way leaves the earlier
                // updates rolled back too.
                session.BeginTransaction();
                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // The error is logged before the rollback, and then rethrown so the caller sees
                // the failure.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
    }
}
