/*
 * Applies one discount value to several items inside a single session transaction. Each id gets an
 * update keyed on that id, carrying a fresh Sp_item whose Discount is set, and all updates commit
 * together. A null or empty id list, or an empty value, returns before the session is touched.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class DiscountTaobaoDao : CommonBaseDao, IDiscountTaobaoDao
    {

        public void Save(IList<int> itemIds, string editValue)
        {
            if (itemIds == null || itemIds.Count == 0 || String.IsNullOrEmpty(editValue))
            {
                return;
            }

            var ses = Session;
            try
            {
                ses.BeginTransaction();
                foreach (int item in itemIds)
                {
                    var sp_item = new Sp_item();
                    sp_item.Discount = editValue;
                    ses.UpdateByKey(sp_item, item);
                }
                ses.Commit();
            }
            catch (Exception ex)
            {
                // Any failing update is logged and the transaction is rolled back, so updates made
                // earlier in the loop are not committed before the exception is rethrown.
                Log.WriteLog(ex);
                ses.Rollback();
                throw ex;
            }
        }
    }
}
