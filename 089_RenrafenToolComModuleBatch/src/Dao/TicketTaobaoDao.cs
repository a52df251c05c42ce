/*
 * Writes one invoice flag value (Isticket) onto every item whose key appears in the given id list.
 * All of the updates run inside a single transaction on the base class's Session, so the batch is
 * committed together or rolled back.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改是否提供发票（淘宝）
    /// </summary>
    internal class TicketTaobaoDao : CommonBaseDao, ITicketTaobaoDao
    {
        /// <summary>
        /// 批量修改是否提供发票（淘宝）
        /// </summary>
        /// <param name="itemIds"></param>
        /// <param name="editValue"></param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list, or an empty edit value, returns before any transaction is
            // opened, so nothing is written.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            // Read once, so that begin, each update, commit and rollback all go through the same
            // session object.
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                Sp_item tmpItem;
                foreach (var tmp in itemIds)
                {
                    // Only Isticket is set on this fresh entity before it is passed with the item
                    // key to UpdateByKey.
                    tmpItem = new Sp_item();
                    tmpItem.Isticket = editValue;
                    session.UpdateByKey<Sp_item>(tmpItem, tmp);
                }
                // Commit runs only after every id is updated. A failure on any id skips it and
                // goes to the catch, which logs, rolls back and rethrows to the caller.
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
