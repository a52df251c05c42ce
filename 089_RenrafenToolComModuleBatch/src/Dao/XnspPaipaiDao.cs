/*
 * Sets the Isvirtual field of many items to one value inside a single transaction. If any update
 * fails, the exception is logged, the whole batch is rolled back and the exception is rethrown.
 */
using System;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class XnspPaipaiDao : CommonBaseDao, Renrafen.Tool.ComModule.Batch.IDao.IXnspPaipaiDao
    {
        #region IXnspPaipaiDao 成员

        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or an empty value, returns before any session work starts.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
                return;
            Session session = this.Session;
            try
            {
                session.BeginTransaction();

                foreach (int id in itemIds)
                {
                    // A fresh Sp_item carrying only Isvirtual is passed to UpdateByKey with each
                    // id as the key.
                    Sp_item sp_item = new Sp_item();
                    sp_item.Isvirtual = editValue;
                    session.UpdateByKey<Sp_item>(sp_item, id);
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
