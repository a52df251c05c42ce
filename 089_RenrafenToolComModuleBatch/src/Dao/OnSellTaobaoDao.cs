/*
 * Reads the on-sell fields of items by id and saves edited items back, in the same way as the
 * Paipai version but without the state column. GetSpItemList returns entities filled only with id,
 * name, on-sell flag and on-sell date, hour and minute. SaveChange writes a list of them in one
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.DataUtil;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class OnSellTaobaoDao: CommonBaseDao, IOnSellTaobaoDao
    {
        #region IOnSellTaobaoDao 成员

        public IList<Sp_item> GetSpItemList(IList<int> itemIds)
        {
            IList<Sp_item> spItems = new List<Sp_item>();
            // Null or empty input yields an empty list, not null.
            if ((itemIds == null) || (itemIds.Count <= 0))
            {
                return spItems;
            }
            Session session = Session;
            Sp_item sp_item;

            foreach (int itemId in itemIds)
            {
                // Each id is looked up on its own. Fields outside the column list are not loaded.
                sp_item = session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "onSell", "onSellDate", "onSellHour", "onSellMin" });
                // Missing items are skipped rather than returned as null entries.
                if ((sp_item != null) && (sp_item.Id > 0))
                {
                    spItems.Add(sp_item);
                }
            }

            return spItems;
        }

        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            if ((sp_itemList == null) || (sp_itemList.Count <= 0))
            {
                return;
            }
            Session session = Session;

            try
            {
                session.BeginTransaction();
                foreach (Sp_item sp_item in sp_itemList)
                {
                    session.UpdateByKey<Sp_item>(sp_item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // Logging happens before the rollback, and the rethrow lets the caller see that
                // the batch failed. No item in the list stays saved.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
