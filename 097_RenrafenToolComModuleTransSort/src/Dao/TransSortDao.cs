/*
 * Reads and writes the current user's category transfer records (Sp_transferRecord), along with
 * item, QQ precedence and wait-download rows, through the Session inherited from CommonBaseDao.
 * Most transfer-record queries filter on the current login user's name; GetTransferResortd and
 * DeleteRepeatSpitemList match on item ids alone. Comma-separated id strings pass through
 * ToSafeIdList before being spliced into IN clauses, so only parsed integers reach the SQL text.
 * The user-scoped delete and the wait-download update run inside explicit transactions on one
 * captured Session reference and roll back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransSort.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.TransSort.Dao
{
    class TransSortDao : CommonBaseDao, ITransSortDao
    {
        #region ITransSortDao 成员
        /// <summary>
        /// 统计当前用户的条目数量
        /// </summary>
        /// <returns></returns>
        public int GetTransferRecordCount()
        {
            return Session.GetCount<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
        }
        /// <summary>
        /// 已指定好类目的数量
        /// </summary>
        /// <returns></returns>
        public int GetHasAssignedSortItemCount()
        {
            // Counts only rows whose targetSortId is above zero, so rows with 0 or NULL are left
            // out; GetNotAssingedSortTranferRecords selects exactly those 0 or NULL rows.
            return Session.GetCount<Sp_transferRecord>("renrafenUserName={0} and targetSortId>0 ", CurrentLoginUser.UserName);

        }

        public IList<Sp_transferRecord> GetAllTranferRecord()
        {
            // Ordered by source category id, so records that share a source category come out next
            // to each other.
            return Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} order by sourcesortid asc",
                CurrentLoginUser.UserName);
        }

        public IList<Sp_transferRecord> GetAllTranferRecord(string[] fields)
        {
            // A null or empty field list falls back to loading full entities instead of a
            // projection.
            if (fields == null || fields.Length <= 0)
            {
                return GetAllTranferRecord();
            }
            Session session = Session;
            string userName = CurrentLoginUser.UserName;
            IList<Sp_transferRecord>transferRecords;
            // If the projected query throws, the error is logged and the full-entity query is run
            // instead, so callers still get a list.
            try
            {
                transferRecords = session.
                                    GetEntityListByWhere<Sp_transferRecord>
                                    ("renrafenUserName={0}",
                                    new object[] { userName },
                                    fields);
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                //如果出异常，则查询所有的，
                transferRecords = GetAllTranferRecord();
            }
            return transferRecords;
        }

        public Sp_transferRecord GetTransferResortd(int sourceItemId)
        {
            // Matches on sourceItemId alone and returns the first row found, or null when there is
            // none.
            return Session.GetFristEntityByWhere<Sp_transferRecord>("sourceItemId={0}", sourceItemId);
        }

        public IList<Sp_transferRecord> GetNotAssingedSortTranferRecords()
        {
            return Session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and (targetSortId=0 or targetSortId is null)",
                CurrentLoginUser.UserName);
        }

        public void UpdateTransDetail(Sp_transferRecord transferRecord)
        {
            // Updates the row by its Id, so the record passed in must carry the Id it was loaded
            // with.
            Session.UpdateByWhere<Sp_transferRecord>(transferRecord, "id={0}", transferRecord.Id);
        }

        public void DeleteTransferRecordAndItems(int sourceItemId)
        {
            // The session is read once so that begin, delete, commit and rollback all go through
            // the same reference.
            Session session = Session;//获取会话实体
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_transferRecord>("sourceItemId={0} and RenrafenUserName={1}",
                    sourceItemId,
                    CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (Exception ex)
            {
                // After rolling back, the exception is rethrown; TransSortResultService.DeleteItem
                // catches it and returns false.
                session.Rollback();
                throw ex;
            }
        }

        public int GetSysId()
        {
            Sp_transferRecord transferRecord = Session.
                GetFristEntityByWhere<Sp_transferRecord>("RenrafenUserName={0}", CurrentLoginUser.UserName);
            // With no transfer record for this user there is no target system to read, so 0 is
            // returned; otherwise the first row's value is used.
            if (transferRecord == null)
            {
                return 0;
            }
            return transferRecord.Targetsysid;

        }

        public int GetShopId()
        {
            Sp_transferRecord transferRecord = Session.
                        GetFristEntityByWhere<Sp_transferRecord>("RenrafenUserName={0}", CurrentLoginUser.UserName);
            // Same first-row lookup as GetSysId, but it returns the target shop id, or 0 when the
            // user has no records.
            if (transferRecord == null)
            {
                return 0;
            }
            return transferRecord.Targetshopid;
        }

        public IList<Qq_precedence> GetQQPrecedenceList(int shopId)
        {
            IList<Qq_precedence> precedenceList
                 = Session.GetEntityListByWhere<Qq_precedence>("shopId={0}", shopId);
            return precedenceList;
        }

        public IList<Sp_item> GetSpItemListByItemIdList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return null;
            }
            // Unparseable parts are dropped; if nothing survives, null is returned instead of
            // running an empty IN () query.
            string safeIds = ToSafeIdList(itemIds);
            if (safeIds.Length == 0)
            {
                return null;
            }
            string where = "id in(" + safeIds + ")";
            // Only the name, code and photo columns are requested.
            return Session.GetEntityListByWhere<Sp_item>(where, "name", "code", "photo");
        }

        public void DeleteRepeatSpitemList(string itemIds)
        {
            if (string.IsNullOrEmpty(itemIds))
            {
                return;
            }
            string safeIds = ToSafeIdList(itemIds);
            if (safeIds.Length == 0)
            {
                return;
            }
            string where = "sourceItemId in(" + safeIds + ")";
            // Deletes transfer records whose sourceItemId is in the list, with no user-name
            // condition and no transaction.
            Session.DeleteByWhere<Sp_transferRecord>(where);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_item>("id={0}", itemId);
        }

        public void DeleteSpWaitDownItemByOnlinekey(string onlinekey)
        {
            Session session = Session;
            // A null or empty key skips all work, and no transaction is opened.
            if (!string.IsNullOrEmpty(onlinekey))
            {
                try
                {
                    session.BeginTransaction();
                    Sp_waitDownloadItem waitDownItem = session.GetFristEntityByWhere<Sp_waitDownloadItem>("renrafenUserName={0} and onlineKey={1}",
                        CurrentLoginUser.UserName, onlinekey);
                    if (waitDownItem != null)
                    {
                        // The row is written only when its state is not already 0.
                        if (waitDownItem.Downloadstate != 0)
                        {
                            waitDownItem.Downloadstate = 0;
                            session.UpdateByKey<Sp_waitDownloadItem>(waitDownItem);
                        }
                    }
                    session.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and the transaction rolled back, but it is not rethrown,
                    // so callers see no failure.
                    Log.WriteLog(ex);
                    session.Rollback();
                }
            }

        }
        #endregion

        /// <summary>
        /// 只保留逗号分隔的整数编号
        /// </summary>
        private static string ToSafeIdList(string itemIds)
        {
            // Example: " 3, x,5 " splits into " 3", " x" and "5", parses to 3 and 5, and returns
            // "3,5"; an input with no integers returns an empty string.
            List<string> ids = new List<string>();
            foreach (string part in itemIds.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }
    }
}
