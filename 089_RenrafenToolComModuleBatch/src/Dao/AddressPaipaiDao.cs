/*
 * Reads and writes item rows for the Paipai location batch edit. GetItemList loads each requested
 * item by key with a narrow field set. UpdateItemList writes a prepared list back by key inside
 * one transaction on the shared Session, so a failure on any item rolls back the whole batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using QEntity = Renrafen.Tool.ComModule.Batch.IDao.QEntity;
using DbEntity = Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 功能描述：拍拍所在地Dao
    /// 创建日期：2013年3月5日
    /// </summary>
    internal class AddressPaipaiDao : CommonBaseDao, IAddressPaipaiDao
    {
        /// <summary>
        /// 功能描述：取得商品列表
        /// 创建日期：2013年3月6日
        /// </summary>
        /// <param name="itemIds">商品编号</param>
        /// <returns>商品列表</returns>
        public IList<DbEntity.Sp_item> GetItemList(IList<int> itemIds)
        {
            // An empty list, never null, is returned for null or empty input, so callers can
            // iterate without a null check.
            IList<DbEntity.Sp_item> itemList = new List<DbEntity.Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return itemList;
            }

            DbEntity.Sp_item item = null;

            foreach (int id in itemIds)
            {
                // Only the id, name and cityname fields are requested. Input order is kept, and a
                // repeated id yields a repeated entry.
                item = this.Session.GetEntityByKey<DbEntity.Sp_item>(id,
                                                                        "id",
                                                                        "name",
                                                                        "cityname");
                // Ids with no row, or whose row has a non-positive Id, are skipped, so the result
                // can be shorter than itemIds.
                if (item != null && item.Id > 0)
                {
                    itemList.Add(item);
                }
            }

            return itemList;
        }

        /// <summary>
        /// 功能描述：更新商品列表
        /// 创建日期：2013年3月8日
        /// </summary>
        /// <param name="list">商品列表</param>
        public void UpdateItemList(IList<DbEntity.Sp_item> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Session session = this.Session;
            try
            {
                // An empty or null list returns above before any transaction is opened.
                session.BeginTransaction();

                foreach (DbEntity.Sp_item item in list)
                {
                    session.UpdateByKey<DbEntity.Sp_item>(item);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                // Any failing update is logged, everything already updated in this batch is rolled
                // back, and the exception is rethrown to the caller.
                CommonUtil.Log.WriteLog(ex);
                session.Rollback();

                throw ex;
            }
        }
    }
}
