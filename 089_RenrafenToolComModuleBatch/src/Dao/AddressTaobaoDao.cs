/*
 * Reads and writes item records for the batch address edit through the session inherited from
 * CommonBaseDao. GetItemList loads each requested id one at a time, and UpdateItemList writes a
 * whole list back inside one transaction. The usual order is to load the items, let a caller edit
 * them, then update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class AddressTaobaoDao : CommonBaseDao, IAddressTaobaoDao
    {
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
                // Only the id, name and cityname fields are requested. Ids with no row, or whose
                // row has an Id that is not positive, are left out, so the result can be shorter
                // than itemIds.
                item = session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name", "cityname" });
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
    }
}
