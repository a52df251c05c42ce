/*
 * Loads products by key and writes edited product names back for Paipai batch renaming.
 * GetSpItemList gives the caller items holding only id and name, and SaveChange writes the edited
 * list. SaveSpAlibabaItem copies each item's name into the Subject of Sp_alibabaItem rows with the
 * same item id. All three share the Session from CommonBaseDao.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IDao;


namespace Renrafen.Tool.ComModule.Batch.Dao
{
    internal class NamePaipaiDao : CommonBaseDao, INamePaipaiDao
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
                // Each id gets its own key lookup, naming only the id and name columns.
                workingSp_item = Session.GetEntityByKey<Sp_item>(itemId, new string[] { "id", "name" });
                // A null result or a non-positive Id is skipped, so the list can be shorter than
                // itemIdList; input order is kept.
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
                // One transaction covers the list; any exception is logged, rolled back and
                // rethrown, so no update from this call is committed.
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

        public void SaveSpAlibabaItem(IList<Sp_item> sp_itemList)
        {
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return;
            }

            string strItemIdList = string.Empty;

            Dictionary<int, string> workingSpAlibabaItemDic = new Dictionary<int, string>();
            foreach (Sp_item sp_item in sp_itemList)
            {
                // The indexer overwrites, so for a repeated id the last name wins; ids 5 and 7
                // build "5,7," which the trim turns into "5,7".
                workingSpAlibabaItemDic[sp_item.Id] = sp_item.Name;
                strItemIdList = strItemIdList + sp_item.Id + ",";
            }

            strItemIdList = strItemIdList.TrimEnd(',');
            IList<Sp_alibabaItem> workingList = Session.GetEntityListByWhere<Sp_alibabaItem>("Itemid in (" + strItemIdList + ")", null);

            if (workingList != null && workingList.Count > 0)
            {
                foreach (Sp_alibabaItem item in workingList)
                {
                    // Only rows whose Itemid was passed in get a new Subject, each saved by its
                    // own InsertOrUpdateByKey call outside a transaction.
                    if (workingSpAlibabaItemDic.ContainsKey(item.Itemid))
                    {
                        item.Subject = workingSpAlibabaItemDic[item.Itemid];
                        Session.InsertOrUpdateByKey<Sp_alibabaItem>(item);
                    }
                }
            }

        }
    }
}
