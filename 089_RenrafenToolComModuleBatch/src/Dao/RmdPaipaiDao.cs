/*
 * Sets one Isrmd value on a batch of item rows inside a single transaction, so either every listed
 * row gets the value or, on any failure, none of them do.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class RmdPaipaiDao : CommonBaseDao, IRmdPaipaiDao
    {

        #region IRmdPaipaiDao Members

        /// <summary>
        /// 修改拍拍的推荐属性
        /// </summary>
        /// <param name="itemIds">点击产品的IDSz</param>
        /// <param name="editValue">修改属性 是和否</param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // A null or empty id list returns before any transaction is opened, so nothing is
            // written.
            if (itemIds == null || itemIds.Count == 0)
            {
                return;
            }
            // A null or empty editValue also returns silently, without touching the database.
            if (string.IsNullOrEmpty(editValue))
            {
                return;
            }
            var session = Session;
            try
            {
                session.BeginTransaction();
                foreach (var itemId in itemIds)
                {
                    // A fresh Sp_item carries only the new Isrmd value, and UpdateByKey applies it
                    // to the row whose key is itemId.
                    var rmdPaipaiinfo = new Sp_item();
                    rmdPaipaiinfo.Isrmd = editValue;
                    session.UpdateByKey(rmdPaipaiinfo,itemId);
                }
                session.Commit();
            }
            catch (Exception er)
            {
                // The error is logged and the transaction rolled back before rethrowing, so
                // callers still see the failure.
                Log.WriteLog(er);
                session.Rollback();
                throw er;
            }
        }
        #endregion
    }
}
