/*
 * Loads products by key and saves edited Sp_item rows back for Taobao batch renaming:
 * GetSpItemList gives the caller the items to edit, and SaveChange writes the edited list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;


namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class NameTaobaoDao : CommonBaseDao, INameTaobaoDao
    {
        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            IList<Sp_item> workingList = new List<Sp_item>();

            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return workingList;
            }

            Sp_item workingSp_item = null;
            foreach (int itemId in itemIdList)
            {
                workingSp_item = Session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name" });
                // A null result or a non-positive Id is dropped, so the returned list can be
                // shorter than itemIdList.
                if (workingSp_item != null && workingSp_item.Id > 0)
                {
                    workingList.Add(workingSp_item);
                }
            }

            return workingList;
        }

        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return;
            }
            Session ss = this.Session;
            try
            {
                // One transaction covers the whole list; on any exception it is logged, rolled
                // back and rethrown, so no update from this call is committed.
                ss.BeginTransaction();
                foreach (Sp_item item in sp_itemList)
                {
                    ss.UpdateByKey<Sp_item>(item);
                }
                ss.Commit();
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                ss.Rollback();
                throw e;
            }
        }
    }
}
