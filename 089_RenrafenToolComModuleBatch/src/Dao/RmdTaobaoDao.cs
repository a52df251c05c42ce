/*
 * Writes a single Isrmd value onto each listed item row in one transaction, and a failure partway
 * through rolls back every earlier update in the batch.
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
    internal class RmdTaobaoDao : CommonBaseDao, IRmdTaobaoDao
    {
        #region IRmdTaobaoDao Members

        /// <summary>
        /// 修改淘宝的推荐属性
        /// </summary>
        /// <param name="itemIds">点击产品的IDSz</param>
        /// <param name="editValue">修改属性 是和否</param>
        public void Save(IList<int> itemIds, string editValue)
        {
            // Returns without opening a transaction when there are no ids.
            if (itemIds == null || itemIds.Count == 0)
            {
                return;
            }
            // A null or empty value is likewise ignored, so no row is updated.
            if (string.IsNullOrEmpty(editValue))
            {
                return;
            }
            var session = Session ;
            try
            {
                session.BeginTransaction();
                foreach (var itemId in itemIds)
                {
                    // Each pass builds a new Sp_item holding only Isrmd and updates the row keyed
                    // by itemId; with ids {3, 7}, two updates run before the single Commit.
                    var rmdTaobaoinfo = new Sp_item();
                    rmdTaobaoinfo.Isrmd = editValue;
                    session.UpdateByKey(rmdTaobaoinfo,itemId);
                   
                }
                session.Commit();
            }
            catch (Exception er)
            {
                // Logs, rolls back, then rethrows, so the caller decides how to handle the
                // failure.
                Log.WriteLog(er);
                session.Rollback();
                throw er;
            }
           
            
        }

        #endregion
    }
}
