/*
 * Loads items by id, keeping only those in state 2, and writes a list of items back by key inside
 * one transaction, with both methods using the session inherited from the base DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class SellTypeTaobaoDao : CommonBaseDao, ISellTypeTaobaoDao
    {
        #region ISellTypeTaobaoDao 成员

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> itemList = new List<Sp_item>();
            // A null or empty id list yields an empty list, never null, without touching the
            // session.
            if (itemIds == null || itemIds.Count <= 0) return itemList;
            var session = Session;
            foreach (int id in itemIds)
            {
                // Only the id, name, sellTypeName and state columns are named in this lookup.
                var item = session.GetEntityByKey<Sp_item>(id, "id", "name", "sellTypeName", "state");
                // Drops missing items, non-positive ids and any state other than 2; for ids [5, 7]
                // where item 7 has state 1, only item 5 is returned.
                if (item == null|| item.Id <= 0|| item.State != 2 ) continue;
                itemList.Add(item);
            }
            return itemList;
        }

        public void UpdateItemList(IList<Sp_item> list)
        {
            // Null or empty input returns before any transaction is opened.
            if (list == null || list.Count <= 0) return;
            var session = Session;
            try
            {
                session.BeginTransaction();
                foreach (var item in list)
                {
                    session.UpdateByKey(item);
                }
                session.Commit();
            }
            catch (Exception exc)
            {
                // A failure on any item rolls back every update in this batch, then the exception
                // is rethrown to the caller.
                Log.WriteLog(exc);
                session.Rollback();
                throw exc;
            }
        }

        #endregion

    }
}
