using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改淘宝商品是否自动上架的Dao层实现
    /// </summary>
    internal class AutoPubTaobaoDao : CommonBaseDao, IAutoPubTaobaoDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            // An empty editValue is ignored silently, so the flag can never be cleared through
            // this method.
            if (itemIds == null || itemIds.Count == 0 || string.IsNullOrEmpty(editValue))
            {
                return;
            }
            Session session = this.Session;
            try
            {
                session.BeginTransaction();

                Sp_item item;
                foreach (int itemId in itemIds)
                {
                    // A new entity carries only Isautopub, and the row is addressed by itemId;
                    // this relies on UpdateByKey writing only the fields that were set.
                    item = new Sp_item();
                    item.Isautopub = editValue;
                    session.UpdateByKey<Sp_item>(item, itemId);
                }

                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                // "throw ex" resets the stack trace to this line. The rollback has already run, so
                // callers see all-or-nothing.
                throw ex;
            }
        }
    }
}
