/*
 * Reads and writes the item and sell-property rows that a batch barcode edit works on.
 * GetSpItemList loads each item by key with only its id, name and code columns. SaveChange writes
 * a list of changed item entities inside one transaction, and SaveSellChange does the same for
 * sell-property entities; if any update fails, the whole list is rolled back. GetSpSellProList and
 * GetSpSellProCount query sell properties for a single item id. All database work goes through the
 * Session inherited from CommonBaseDao.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using System.Collections;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改条形码：淘宝
    /// </summary>
    internal class CodeTaobaoDao : CommonBaseDao,ICodeTaobaoDao
    {
        #region ICodeTaobaoDao 成员
        /// <summary>
        /// 根据商品id获得商品实体
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            // For null or empty input an empty list is returned, never null, so callers can
            // iterate the result without a check.
            IList<Sp_item> list = new List<Sp_item>();
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return list;
            }
            foreach (int itemId in itemIdList)
            {
                // There is one GetEntityByKey call per id, and it asks for only the id, name and
                // code columns.
                Sp_item model = Session.GetEntityByKey<Sp_item>(itemId, "id", "name", "code");

                // Lookups that return null or a non-positive Id are skipped without error. The
                // result can therefore be shorter than the input, and it does not say which ids
                // were dropped.
                if (model != null && model.Id > 0)
                {
                    list.Add(model);
                }
            }

            return list;
        }   
     
        /// <summary>
        /// 保存改变到数据库
        /// </summary>
        /// <param name="sp_itemList"></param>
        public void SaveChange(IList<Sp_item> sp_itemList
            )
        {
            // Null or empty input returns before any transaction is opened.
            if (sp_itemList == null || sp_itemList.Count <= 0 )
            {
                return;
            }

            Session session = this.Session;

            try
            {
                // Every update in the loop shares this transaction. Either the whole list is
                // written or, after the first exception, none of it is.
                session.BeginTransaction();

                foreach (Sp_item model in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(model);
                }

                session.Commit();
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                // The exception is logged, the transaction is rolled back, and the exception is
                // rethrown so the caller still sees the failure.
                session.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// 保存改变到数据库
        /// </summary>
        /// <param name="sp_sellPropertyList"></param>
        public void SaveSellChange(IList<Sp_sellProperty> sp_sellPropertyList)
        {
            if (sp_sellPropertyList == null || sp_sellPropertyList.Count <= 0)
            {
                return;
            }

            Session session = this.Session;

            try
            {
                // This uses the same all-or-nothing pattern as SaveChange, applied to
                // sell-property rows matched by their own key.
                session.BeginTransaction();

                foreach (Sp_sellProperty model in sp_sellPropertyList)
                {
                    session.UpdateByKey<Sp_sellProperty>(model);
                }

                session.Commit();
            }
            catch (System.Exception e)
            {
                Log.WriteLog(e);
                session.Rollback();
                throw e;
            }
        }
        #endregion

        /// <summary>
        /// 根据itemId获得Sellproperty集合
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSpSellProList(int itemId)
        {
            // itemId is passed as a separate format argument to the where template rather than
            // being concatenated into the text.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        /// <summary>
        /// 根据itemId获得Sellproperty集合中的记录数
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetSpSellProCount(int itemId)
        {
            // Uses the same filter as GetSpSellProList but returns only the count, without loading
            // the rows.
            return Session.GetCount<Sp_sellProperty>("itemId={0}", itemId);
        }
    }
}
