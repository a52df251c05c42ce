/*
 * Maintains transfer records and the items created from them. Records can be listed, counted or
 * cleared for the logged-in user, items named as a transfer target can be deleted with their child
 * rows, and target ids can be reset to zero. DeleteItemByTargetItemId drives ClearAllChild,
 * passing its own session and a comma-separated batch of ids. All batches run inside one
 * transaction, so a failure in any batch rolls back every earlier batch too.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.CommOperate.Dao
{
    public class SpTransferRecordDao : BaseDao, ISpTransferRecordDao
    {
        public void ClearAll()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                // Only rows owned by the current login user are removed; on failure the
                // transaction is rolled back, and the exception is logged and rethrown to the
                // caller.
                session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
                session.Commit();
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// 返回已经电拷过的“数据”
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GettransferedList()
        {
            var session = Session;
            var list = session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
            // An empty result is turned into null, so callers must check for null rather than for
            // an empty list.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list;
        }

        /// <summary>
        /// Deletes the child rows of the items whose ids are in itemIdSeq, a comma-separated list
        /// such as "12,15,40". It opens no transaction of its own and runs inside the caller's
        /// session.
        /// </summary>
        private void ClearAllChild(Session session, string itemIdSeq)
        {
            if (session == null || string.IsNullOrEmpty(itemIdSeq))
            {
                return;
            }

            // Only the first id of the batch is read, so the Sysid check decides for the whole
            // batch. This lookup reads Sp_item, which is why the caller clears children before
            // deleting those item rows.
            var tfModel = session.GetFristEntityByWhere<Sp_item>("id={0}", itemIdSeq.Split(',')[0]);
            if (tfModel.Sysid == 7)
            {
                session.DeleteByWhere<Sp_alibabaItem>("itemId in (" + itemIdSeq + ")", null);
            }

            session.DeleteByWhere<Sp_foodSecurity>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_itemContent>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_property>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_sellProperty>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_shopSort>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_sysSort>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_pictures>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_customProperty>("itemId in (" + itemIdSeq + ")", null);
            session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + itemIdSeq + ")", null);
        }

        public void DeleteItemByTargetItemId()
        {
            var session = Session;
            // Collects the items referenced as targetItemId by any transfer record whose target
            // differs from its source, taken over all rows of sp_transferRecord rather than only
            // the current user's.
            IList<int> itemIdList = session.GetIdListByWhere<Sp_item>("id IN (SELECT  targetItemId FROM sp_transferRecord where targetItemId<>sourceitemid)", null);
            if (itemIdList != null && itemIdList.Count > 0)
            {
                try
                {
                    session.BeginTransaction();
                    string itemIds = string.Empty;
                    for (int i = 0; i < itemIdList.Count; i++)
                    {
                        if (string.IsNullOrEmpty(itemIds))
                        {
                            itemIds = itemIdList[i].ToString();
                        }
                        else
                        {
                            itemIds = itemIds + "," + itemIdList[i].ToString();
                        }

                        // Batches are flushed at index 0, at every 500th index and at the last
                        // index. With 1200 ids the deletes run for 1, 500, 500 and 199 ids, which
                        // keeps each IN list bounded.
                        if (i % 500 == 0 || i == itemIdList.Count - 1)
                        {
                            ClearAllChild(session, itemIds);
                            session.DeleteByWhere<Sp_item>("Id in (" + itemIds + ")", null);
                            itemIds = string.Empty;
                        }
                    }
                    session.Commit();
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog(ex);
                    session.Rollback();
                    throw ex;
                }
            }
        }

        public void UpdateTargetItemId()
        {
            var session = Session;
            // Sets targetItemId to 0 on every transfer record, for all users, without a
            // transaction.
            session.ExecuteNonQuery("update sp_transferRecord set targetItemId={0}", 0);
        }

        public int GetAllTransItemsCount()
        {
            return Session.GetCount<Sp_transferRecord>("renrafenUserName={0}", CurrentLoginUser.UserName);
        }

    }
}
