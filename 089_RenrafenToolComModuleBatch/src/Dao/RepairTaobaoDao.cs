/*
 * Sets the repair flag of many item records to one shared value, keyed by item id, in one
 * transaction that is rolled back if any update fails.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class RepairTaobaoDao : CommonBaseDao, IRepairTaobaoDao
    {
        #region IRepairTaobaoDao 成员

        public void Save(IList<int> itemIds, string editValue)
        {
            // Null or empty ids, or an empty value, do nothing, and no session work starts.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            Renrafen.DataUtil.Session session = this.Session;
            try
            {
                session.BeginTransaction();
                Sp_item item;
                foreach (int itemId in itemIds)
                {
                    // A fresh entity per id carries only the new flag value, so ids [3, 8] with
                    // value v give two updates, each writing v.
                    item = new Sp_item();
                    item.Isrepair = editValue;
                    session.UpdateByKey<Sp_item>(item, itemId);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
