/*
 * Sets one pay-type value on a batch of Paipai items inside a single transaction. Each id gets its
 * own UpdateByKey call. If any call fails, the error is logged, every update in the batch is
 * rolled back and the exception is rethrown. Null or empty id lists and an empty value return
 * before a transaction is opened.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批改拍拍支付方式
    /// </summary>
    internal class PayTypePaipaiDao : CommonBaseDao, IPayTypePaipaiDao
    {
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or an empty value, does nothing, so no transaction is
            // started that would need closing.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }

            // One session is kept for the whole loop so that begin, every update, and commit or
            // rollback all act on the same transaction.
            Session session = this.Session;

            try
            {
                session.BeginTransaction();

                Sp_item item;
                foreach (int itemId in itemIds)
                {
                    // A fresh entity is made for each id, and Paytype is the only property
                    // assigned on it. The row is chosen by itemId passed to UpdateByKey, not by a
                    // field on the entity.
                    item = new Sp_item();
                    item.Paytype = editValue;
                    session.UpdateByKey(item, itemId);
                }

                // The commit happens once, after every id has been updated, so the batch is stored
                // all together or not at all.
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // The rollback follows the log write and comes before the rethrow, so earlier
                // updates in the loop are undone before the caller sees the failure.
                session.Rollback();
                throw ex;
            }
        }
    }
}
