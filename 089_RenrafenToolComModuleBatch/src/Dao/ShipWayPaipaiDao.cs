/*
 * Loads and writes back item records for the batch shipping-way edit through the session inherited
 * from CommonBaseDao. GetItemList fetches items one id at a time. UpdateItemList saves an edited
 * list in one transaction, which is rolled back and rethrown on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 批量修改拍拍运送方式的Dao层实现
    /// </summary>
    internal class ShipWayPaipaiDao : CommonBaseDao, IShipWayPaipaiDao
    {
        #region IShipWayPaipaiDao 成员

        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
            {
                return list;
            }

            Session session = this.Session;
            Sp_item item;
            foreach (int itemId in itemIds)
            {
                // Requests id, name, shipWayname and shopId. Missing rows, or rows with a
                // non-positive Id, are dropped, so callers must match results by Id rather than by
                // position.
                item = session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "shipWayname", "shopId" });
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

            Session session = this.Session;
            try
            {
                // All updates share one transaction, so an error on any item leaves none of them
                // committed.
                session.BeginTransaction();

                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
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
