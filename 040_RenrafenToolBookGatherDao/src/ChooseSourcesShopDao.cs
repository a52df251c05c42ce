/*
 * Stores, reads and clears gather data in the tool's SQLite database: book gather messages, import
 * default values, and a wipe of the current user's items and the rows tied to them. Each write
 * method reads Session once into a local, opens a transaction, does its work, and commits. On any
 * exception it rolls back and rethrows, and all of them except ClearAllData and ClearUserOpeData
 * also log the error. The list readers return a new empty list when the query gives null or no
 * rows, so callers can iterate without checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.BookGather.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.BookGather.DbEntity;
using Renrafen.Tool.BookGather.Common;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.BookGather.Dao
{
    public class ChooseSourcesShopDao : CommonBaseDao, IChooseSourcesShopDao
    {

        /// <summary>
        /// 清空所有和当前用户相关的数据
        /// </summary>
        public void ClearAllData(bool isNotAllDate)
        {
            var session = Session;
            try
            {
                // All deletes share one transaction, so a failure in any of them undoes the ones
                // already run before the exception is rethrown.
                session.BeginTransaction();
                // Property, category, picture and content rows of the current user's items go
                // before the items; items, waiting downloads, transfer records and steps are
                // filtered by the current user.
                session.DeleteByWhere<Sp_property>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_sysSort>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_pictures>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_itemContent>("itemId in (select id from sp_item where sszgusername={0})", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_item>("sszgusername={0}", CurrentLoginUser.UserName);
                // Download records are deleted with a null where clause rather than a user filter.
                session.DeleteByWhere<Sp_DownloadRecord>(null);
                session.DeleteByWhere<Sp_waitDownloadItem>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<Sp_transferRecord>("sszgusername={0}", CurrentLoginUser.UserName);
                session.DeleteByWhere<OperationData>("sszgusername={0}", CurrentLoginUser.UserName);
                // When isNotAllDate is true, gather messages and import default values are also
                // deleted with a null where clause, and neither table gets a user filter here;
                // when false both are kept.
                if (isNotAllDate)
                {
                    session.DeleteByWhere<Sp_gatherMessage>(null);
                    session.DeleteByWhere<Sp_importDefaultValueItem>(null);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                throw e;
            }
        }

        /// <summary>
        /// 清除用户的操作记录
        /// </summary>
        public void ClearUserOpeData()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                throw e;
            }
        }


        /// <summary>
        /// Inserts one gather message in its own transaction. A null message returns without
        /// inserting, but Session is already built by then, so an empty ToolCode still throws.
        /// </summary>
        public void SaveGatheMessage(Sp_gatherMessage spGatherMessage)
        {
            var session = Session;
            if (spGatherMessage == null)
            {
                return;
            }
            try
            {
                session.BeginTransaction();
                session.Insert<Sp_gatherMessage>(spGatherMessage);
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Deletes gather messages with a null where clause, the same call ClearAllData makes when
        /// isNotAllDate is true.
        /// </summary>
        public void ClearGatheMessage()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_gatherMessage>(null);
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }


        /// <summary>
        /// Counts gather messages with a null where clause, outside any transaction.
        /// </summary>
        public int GetGatherMessageCount()
        {
            var session = Session;
            return session.GetCount<Sp_gatherMessage>(null);
        }

        /// <summary>
        /// Deletes every gather message whose ISBN column equals the argument, so several rows with
        /// the same ISBN all go in one call.
        /// </summary>
        public void DeleteGatherMessage(string isbn)
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_gatherMessage>("ISBN={0}", isbn);
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }


        /// <summary>
        /// An empty list replaces a null or empty query result.
        /// </summary>
        public IList<Sp_gatherMessage> GetSpGatherMessage()
        {

            var session = Session;
            var datas = session.GetEntityListByWhere<Sp_gatherMessage>(null, null);
            if (datas == null || datas.Count == 0)
            {
                return new List<Sp_gatherMessage>();
            }

            return datas;



        }


        /// <summary>
        /// Empty input returns before a transaction is opened, but a null list throws at Count. The
        /// rows are inserted one at a time inside one transaction, so a failure partway rolls back
        /// the earlier inserts.
        /// </summary>
        public void InsertSpImpDefaultValueItem(IList<Sp_importDefaultValueItem> listImpDefValueItem)
        {
            var session = Session;
            if (listImpDefValueItem.Count <= 0)
            {
                return;
            }
            try
            {
                session.BeginTransaction();
                foreach (Sp_importDefaultValueItem item in listImpDefValueItem)
                {
                    session.Insert<Sp_importDefaultValueItem>(item);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }


        /// <summary>
        /// Inserts gather messages one by one in a single transaction, normalising each Bookname
        /// first; empty input returns early and a null list throws at Count.
        /// </summary>
        public void BatchInsertGatherMessage(IList<Sp_gatherMessage> listSpGaMessage)
        {
            var session = Session;
            if (listSpGaMessage.Count <= 0)
            {
                return;
            }
            try
            {
                session.BeginTransaction();
                foreach (Sp_gatherMessage item in listSpGaMessage)
                {
                    // Example: a 120-character name with surrounding spaces is trimmed first and
                    // then cut to its first 100 characters. A null Bookname throws here, inside
                    // the try, so the batch is rolled back.
                    item.Bookname = item.Bookname.Trim();
                    item.Bookname = item.Bookname.Length > 100 ? item.Bookname.Substring(0, 100) : item.Bookname;
                    session.Insert<Sp_gatherMessage>(item);
                }
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }

        /// <summary>
        /// Deletes every import default value row with a null where clause inside its own
        /// transaction.
        /// </summary>
        public void ClearSpImpDeValueItem()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_importDefaultValueItem>(null);
                session.Commit();
            }
            catch (Exception e)
            {
                session.Rollback();
                Log.WriteLog(e);
                throw e;
            }
        }


        /// <summary>
        /// An empty list replaces a null or empty result.
        /// </summary>
        public IList<Sp_importDefaultValueItem> GetAllSpImDeValueItem()
        {
            var session = Session;
            var data = session.GetEntityListByWhere<Sp_importDefaultValueItem>(null, null);
            if (data == null || data.Count == 0)
            {
                return new List<Sp_importDefaultValueItem>();
            }
            return data;
        }
    }
}
