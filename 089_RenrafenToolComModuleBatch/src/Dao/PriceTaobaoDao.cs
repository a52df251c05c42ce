/*
 * Supports a batch price edit for the Taobao items: each item is fetched by id with only the id,
 * name and price fields requested. The sell properties of many items are collected into one list.
 * SaveChange writes items and then properties back inside one Session transaction. Any save
 * failure is logged, rolled back and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 淘宝价格修改淘宝
    /// </summary>
    class PriceTaobaoDao : CommonBaseDao, IPriceTaobaoDao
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
            // Null or empty ids return the empty list at once, never null.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return spItemList;
            }
            //取得记录
            foreach (int itemId in itemIds)
            {
                // Each id is fetched separately with the field names id, name and price. Results
                // that are null or have Id 0 or less are left out, so ids {6,9} with 6 deleted
                // return just item 9, and order otherwise follows the input.
                Sp_item item = Session.GetEntityByKey<Sp_item>(itemId, new string[]{"id","name","price"});
                //防止选择商品后又删除商品，导致null的危险
                if (item != null && item.Id>0)
                {
                    spItemList.Add(item);
                }
            }
            return spItemList;
        }
        #endregion

        #region 取得sp_sellPro列表
        /// <summary>
        /// 取得sp_sellPro列表
        /// </summary>
        /// <param name="itemList">商品列表</param>
        /// <returns>返回列表</returns>
        public IList<Sp_sellProperty> GetSellPropertyList(IList<int> itemList)
        {
            IList<Sp_sellProperty> spSellProList = new List<Sp_sellProperty>();
            // No ids means an empty list and no database queries.
            if (itemList == null || itemList.Count <= 0)
            {
                return spSellProList;
            }
            //取得数据
            foreach (int itemId in itemList)
            {
                // Runs one itemId query per id and appends its rows. With item 4 having one
                // property and item 5 having two, the list holds three entries, with item 4's
                // first.
                IList<Sp_sellProperty> proList =
                    Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
                foreach (Sp_sellProperty spSellPro in proList)
                {
                    spSellProList.Add(spSellPro);
                }
            }
            return spSellProList;
        }
        #endregion

        #region 保存修改
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sp_itemList">商品的数据List</param>
        /// <param name="spSellPropertyList">商品销售属性的数据List</param>
        public void SaveChange(IList<Sp_item> sp_itemList, IList<Sp_sellProperty> spSellPropertyList)
        {
            //没有数据做处理
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                // Returns before opening a transaction when the item list is null or empty, which
                // also skips saving any sell properties.
                return;
            }
            // The Session is kept in a local so that BeginTransaction, the updates and Commit or
            // Rollback share one reference.
            Session session = Session;
            try
            {
                session.BeginTransaction();
                // All item updates come before the sell-property updates, and both run under the
                // same transaction.
                foreach (Sp_item sp_item in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(sp_item);
                }

                // A null spSellPropertyList throws here, inside the try, so it is logged and
                // rolled back like any update error.
                foreach (Sp_sellProperty sp_sellProperty in spSellPropertyList)
                {
                    session.UpdateByKey<Sp_sellProperty>(sp_sellProperty);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                // The exception is logged, the transaction is rolled back, and the exception is
                // rethrown so the caller sees the failed save.
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
        #endregion

    }
}
