/*
 * Data access for item descriptions, with the same shape as the Paipai variant. It reads an item
 * by key and its first content row by itemId, and updates a list of content rows by key inside a
 * single transaction.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class DescriptionTaobaoDao : CommonBaseDao, IDescriptionTaobaoDao
    {
        #region IDescriptionTaobaoDao 成员

        public Sp_item GetItem(int id)
        {
            return Session.GetEntityByKey<Sp_item>(id,"id","name");
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
        }

        public void UpdateItemContentList(IList<Sp_itemContent> list)
        {
             // A null or empty list returns before any transaction is opened.
             if (list == null || list.Count <= 0) { return; }
             Session session = this.Session;
            try
             {
                 session.BeginTransaction();
                 foreach (var entity in list)
                 {
                     session.UpdateByKey<Sp_itemContent>(entity);
                 }
                 // The commit is reached only after all updates succeed. If any update throws, the
                 // catch block logs the error, rolls back the whole batch and rethrows.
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
