/*
 * Supports the stock-count edit for on-shelf items: items are fetched by id with only the id, name
 * and nums fields requested. Sell properties are counted or listed per item. SaveChange then
 * writes the items and the sell properties back, items first, in a single Session transaction. Any
 * failure during the save is logged, rolled back and rethrown.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 在架库存修改的Dao
    /// </summary>
    class NumsTaobaoDao : CommonBaseDao, INumsTaobaoDao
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
            // A null or empty id list yields an empty, non-null list without touching the session.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return spItemList;
            }
            //取得记录
            foreach (int itemId in itemIds)
            {
                // Each id is looked up on its own with the field names id, name and nums. Ids that
                // come back null or with Id 0 or less are dropped, so the result keeps the input
                // order but may be shorter; ids {2,4} with 4 removed return only item 2.
                Sp_item item = Session.GetEntityByKey<Sp_item>(itemId, new string[]{"id","name","nums"});
                //防止选择商品后又删除商品，导致null的危险
                if (item != null && item.Id>0)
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
            // An empty or null item list ends the call before any transaction starts, even when
            // sell properties were passed.
            if (spItemList == null || spItemList.Count <= 0)
            {
                return;
            }
            // Holding the Session in a local keeps the whole transaction on one reference from
            // BeginTransaction to Commit or Rollback.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                foreach (Sp_item sp_item in spItemList)
                {
                    session.UpdateByKey<Sp_item>(sp_item);
                }
                // The sell-property updates run after all item updates in the same transaction. A
                // null totalSellProList throws here and is handled by the catch like any other
                // failure.
                foreach (Sp_sellProperty sp_sellProperty in totalSellProList)
                {
                    session.UpdateByKey<Sp_sellProperty>(sp_sellProperty);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                // The error is logged, the transaction is rolled back, and the exception is thrown
                // again so the caller knows the save did not complete.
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
            // Returns how many sell-property rows have this itemId, which is 0 when the item has
            // none.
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
            // Fetches all sell properties of a single item by the itemId condition.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }
        #endregion
        #endregion
    }
}
