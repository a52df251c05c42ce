/*
 * Handles transfer records: clears the login user's records in a transaction, lists the ones
 * already transferred, deletes item rows that records name as targets and resets every target item
 * id to zero.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.TransPackage.IDao;

namespace Renrafen.Tool.TransPackage.Dao
{
    public class SpTransferRecordDao : CommonBaseDao, ISpTransferRecordDao
    {
        #region method

        public void ClearAll()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        public IList<Sp_transferRecord> GettransferedList()
        {
            Session s = Session;
            // Returns the user's records that have been transferred (target item id not zero);
            // an empty result still gives null.
            IList<Sp_transferRecord> resultList = s.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and targetItemId<>{1}", new object[] { CurrentLoginUser.UserName, 0 });
            if (resultList == null || resultList.Count == 0) return null;
            else return resultList;
        }


        public void DeleteItemByTargetItemId()
        {
            Session s = Session;
            // Runs across all users' records and skips any record whose target equals its source;
            // it needs to run before UpdateTargetItemId, which would leave only zero targets to
            // match.
            string strSql = "DELETE FROM sp_item WHERE (id IN (SELECT  targetItemId FROM sp_transferRecord where targetItemId<>sourceitemid))";
            s.ExecuteNonQuery(strSql);
        }

        public void UpdateTargetItemId()
        {
                Session s = Session;
                // With no where clause this resets the records of every user, after which
                // GettransferedList returns null.
                s.ExecuteNonQuery("update sp_transferRecord set targetItemId={0}", new object[] { 0 });

        }

        #endregion
    }
}
