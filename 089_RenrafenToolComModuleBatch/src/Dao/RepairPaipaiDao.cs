/*
 * Writes one repair-flag value onto a batch of item records by key, inside a single transaction,
 * so either every item is updated or, on an error, none are.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class RepairPaipaiDao:CommonBaseDao,IRepairPaipaiDao
    {
        #region IRepairPaipaiDao 成员

        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or an empty value, returns without opening a transaction.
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
                    item = new Sp_item();
                    item.Isrepair = editValue;
                    session.UpdateByKey<Sp_item>(item, itemId);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // The error is logged and rolled back, then rethrown so the caller sees the
                // failure.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
