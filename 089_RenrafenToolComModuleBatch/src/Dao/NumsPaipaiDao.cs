/*
 * Supports a batch edit of item stock counts: items are loaded by id with only the id, name and
 * nums fields requested, and their sell properties are counted or listed per item. SaveChange
 * writes the edited items and then their sell properties back through one Session transaction. If
 * any update fails, the error is logged, the transaction is rolled back and the exception is
 * rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class NumsPaipaiDao : CommonBaseDao, INumsPaipaiDao
    {
        #region 取得商品列表
        /// <summary>
        /// 取得商品的列表
        /// </summary>
        /// <param name="itemIds">记录ids</param>
        /// <returns>商品列表</returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> spItemList = new List<Sp_item>();
            // Null or empty input returns the fresh empty list at once, so callers never receive
            // null and no lookup runs.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return spItemList;
            }
            //取得记录
            foreach (int itemId in itemIds)
            {
                // One lookup per id, asking for the id, name and nums fields. Ids whose lookup
                // gives null or an Id of 0 or less are skipped, so ids {5,7,9} with 7 deleted give
                // items 5 and 9 in that order, and a repeated id appears twice.
                Sp_item item = Session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "nums" });
                //防止选择商品后又删除商品，导致null的危险
                if (item != null && item.Id > 0)
                {
                    spItemList.Add(item);
                }
            }
            return spItemList;
        }
        #endregion

        #region 保存SP_itemList
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="spItemList">商品数据列表</param>
        /// <param name="totalSellProList">商品销售属性数据列表</param>
        public void SaveChange(IList<Sp_item> spItemList, IList<Sp_sellProperty> totalSellProList)
        {
            // With no items the method returns without opening a transaction, so any entries in
            // totalSellProList are not saved either.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }
            // The Session property is read once so that begin, every update, commit and rollback
            // all use the same reference.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // Every item is updated before any sell property, and both loops share one
                // transaction so they commit or roll back together.
                foreach (Sp_item sp_item in spItemList)
                {
                    session.UpdateByKey<Sp_item>(sp_item);
                }
                // totalSellProList must not be null; a null list fails inside the try and takes
                // the same log, rollback and rethrow path.
                foreach (Sp_sellProperty sp_sellProperty in totalSellProList)
                {
                    session.UpdateByKey<Sp_sellProperty>(sp_sellProperty);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                // The exception is logged before the rollback, and then rethrown so the caller
                // still sees the failure.
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
        #endregion

        #region 实现的虚方法
        #region 取得sp_sellPro数量
        /// <summary>
        /// 取得sp_sellPro数量
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns>商品数量</returns>
        public int GetSellProCount(int itemId)
        {
            // Counts the sell-property rows whose itemId equals the argument; an item with none
            // gives 0.
            return Session.GetCount<Sp_sellProperty>("itemId={0}", itemId);
        }
        #endregion

        #region 取得sp_sellPro的列表
        /// <summary>
        /// 取得sp_sellPro的列表
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns>sp_sellPro列表</returns>
        public IList<Sp_sellProperty> GetSellProList(int itemId)
        {
            // Lists one item's sell properties using the same itemId condition as the count above.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        } 
        #endregion
        #endregion
    }
}
