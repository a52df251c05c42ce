/*
 * Writes one edited Isreturn value to many items in a single transaction, with one update by key
 * for each item id.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class ReturnPaipaiDao : CommonBaseDao, IReturnPaipaiDao
    {

        #region IReturnPaipaiDao 成员

        public void Save(IList<int> itemIds, string editValue)
        {
            // Nothing is written if the id list is null or empty, or if the value is null or
            // empty.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue)) { return; }
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                foreach (var id in itemIds )
                {
                    // Each id gets a new entity with only Isreturn set, and UpdateByKey applies it
                    // to the row with that id.
                    Sp_item item = new Sp_item();
                    item.Isreturn = editValue;
                    session.UpdateByKey<Sp_item>(item, id);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Any failure rolls back every update made so far and rethrows after logging.
                session.Rollback();
                throw ex;
            }
        }

        #endregion
    }
}
