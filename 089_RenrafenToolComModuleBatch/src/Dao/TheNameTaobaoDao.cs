/*
 * Supplies the rows for a Taobao batch edit of items and their Alibaba records, and saves changes
 * to them. The three getters turn the ids into a comma-separated in-clause and load, in one query
 * each, the items, their system-sort rows and their non-sell properties. UpdateSpItem and
 * UpdateSpAlibabaItem each write one row without opening a transaction. The two SaveChange
 * overloads wrap a whole batch in a transaction that is rolled back and rethrown on failure.
 * Alibaba rows are matched by their itemId column, not by a primary key.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    public class TheNameTaobaoDao : CommonBaseDao,ITheNameTaobaoDao
    {
        /// <summary>
        /// 根据itemId获得sp_item
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            // WrapCharType.NoneWrap is used, so the ids are joined without wrapping characters.
            // The joined text is concatenated straight into the where clause.
            string itemIdString = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.NoneWrap);
            return session.GetEntityListByWhere<Sp_item>("Id in (" + itemIdString + ")", null);
        }

        /// <summary>
        /// 根据itemId获得sp_sysSort
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_sysSort> GetItemSysSortByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            string itemIdString = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.NoneWrap);
            // This uses the same in-clause as GetItemByItemIdList, but filters sys-sort rows on
            // itemId instead of Id.
            return session.GetEntityListByWhere<Sp_sysSort>("itemId in (" + itemIdString + ")", null);
        }

        /// <summary>
        /// 根据itemid获得sp_property对象集合（基本属性）
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_property> GetItemBasePropertiesByItemIdList(List<int> itemIdList)
        {
            Session session = this.Session;
            string itemIdString = ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.NoneWrap);
            // isSellPro=0 keeps only base properties. The order by clause sits inside the where
            // text, so rows come back sorted by id ascending.
            return session.GetEntityListByWhere<Sp_property>("itemId in (" + itemIdString + ") and isSellPro=0 order by id asc", null);
        }

        /// <summary>
        /// 修改Sp_item
        /// </summary>
        /// <param name="spItem"></param>
        public void UpdateSpItem(Sp_item spItem)
        {
            Session session = this.Session;
            // The row is updated by key with no transaction opened here, unlike SaveChange.
            session.UpdateByKey<Sp_item>(spItem);
        }

        /// <summary>
        /// 修改Sp_alibabaItem
        /// </summary>
        /// <param name="spalibabaItem"></param>
        public void UpdateSpAlibabaItem(Sp_alibabaItem spalibabaItem)
        {
            Session session = this.Session;
            // The row is matched on itemId rather than on a key, so every row with that itemId
            // receives the same values.
            session.UpdateByWhere<Sp_alibabaItem>(spalibabaItem, "itemId={0}", spalibabaItem.Itemid);
        }

        /// <summary>
        /// 保存改变到数据库
        /// </summary>
        /// <param name="sp_itemList"></param>
        /// <param name="alibabaItemList"></param>
        public void SaveChange(IList<Sp_item> sp_itemList, IList<Sp_alibabaItem> alibabaItemList)
        {
            // Both lists must be non-empty. If either one is null or empty, nothing is written,
            // not even the list that has entries.
            if (sp_itemList == null || sp_itemList.Count <= 0
                ||alibabaItemList==null||alibabaItemList.Count<=0)
            {
                return;
            }

            Session session = this.Session;
            try
            {
                // Items are written first and then the Alibaba rows, all in one transaction. A
                // failure in either loop rolls back both.
                session.BeginTransaction();

                foreach (Sp_item model in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(model);
                }

                foreach (Sp_alibabaItem alibabaItem in alibabaItemList)
                {
                    // Each Alibaba row is matched by its Itemid value, the same way as in
                    // UpdateSpAlibabaItem.
                    session.UpdateByWhere(alibabaItem, "itemId={0}",alibabaItem.Itemid);
                }

                session.Commit();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// 保存改变到数据库（适用于同一个json数据中，只修改一个数据库项）
        /// </summary>
        /// <param name="sp_itemList"></param>
        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            // This overload is for item-only changes. Null or empty input returns without opening
            // a transaction.
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return;
            }

            Session session = this.Session;
            try
            {
                // All item updates share one transaction that is rolled back, after logging, if
                // any update throws.
                session.BeginTransaction();

                foreach (Sp_item model in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(model);
                }

                session.Commit();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
    }
}
