/*
 * Reads item records by id and writes them back in a batch. GetItemList loads each item, asking
 * for the id, name and shipSlow fields, and UpdateItemList saves a list of items in one
 * transaction. Both use the session from the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    class ShipSlowPaipaiDao:CommonBaseDao,IShipSlowPaipaiDao
    {
        #region IShipSlowPaipaiDao 成员

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            // Null or empty input yields an empty list, never null.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return list;
            }
            Renrafen.DataUtil.Session session = this.Session;
            Sp_item item;
            foreach (int itemId in itemIds)
            {
                item = session.GetEntityByKey<Sp_item>(itemId, "id", "name", "shipSlow");
                // Missing ids are dropped without an error, so ids [5, 9] with 9 absent return one
                // item.
                if (item != null && item.Id > 0)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Renrafen.DataUtil.Session session = this.Session;
            try
            {
                session.BeginTransaction();
                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
                }
                session.Commit();
            }
            catch (Exception ex)
            {
                // On any failure all updates are rolled back and the exception is passed up.
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }
        #endregion
    }
}
