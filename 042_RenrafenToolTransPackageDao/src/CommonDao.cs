/*
 * Stores and reads the login user's progress through a package transfer: step info, transfer
 * records built from the user's items and their system sorts, upload task details and saved
 * operation steps. Every method reads the inherited Session property, which builds a fresh session
 * each time, and filters rows by the login user's name. AddEmpty and GetStepInfo give a blank
 * starting state, DeleteAllData clears the user's items and their child rows, and
 * AddTransferRecord writes records whose target item id is zero, the value GettransferedList
 * treats as not yet transferred.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.TransPackage.DbEntity;
using Renrafen.Tool.TransPackage.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;

namespace Renrafen.Tool.TransPackage.Dao
{
    public class CommonDao : CommonBaseDao, ICommonDao
    {
        #region method

        /// <summary>
        /// 插入一个空实体;
        /// </summary>
        public void AddEmpty()
        {
            // Every counter, system id, shop id and state starts at zero and every text field
            // empty; Update and GetLastSelfStepInfo later find this row by the user name.
            var session = Session;
            string username = CurrentLoginUser.UserName;
            var stepInfo = new Self_StepInfo
            {
                Curusername = username,
                Exportfilename = string.Empty,
                Exportphotopath = string.Empty,
                Exportsuccesscnt = 0,
                Exportsys = 0,
                Importsuccesscnt = 0,
                ProgressStep = 0,
                Sourcefilename = string.Empty,
                Sourcefilerecordcnt = 0,
                Sourcephotopath = string.Empty,
                Sourcesys = 0,
                Trandetailsuccesscnt = 0,
                Transortsuccesscnt = 0,
                ExportFailureCnt = 0,
                ImportFailureCnt = 0,
                TrandetailFailureCnt = 0,
                TransortFailureCnt = 0,
                State = 0,
                ShopId = 0,
                ShopName = string.Empty
            };
            session.Insert(stepInfo);
        }

        /// <summary>
        /// 更新流程信息;
        /// </summary>
        /// <param name="stepInfo"></param>
        public void Update(Self_StepInfo stepInfo)
        {
            var session = Session;
            var curUserName = CurrentLoginUser.UserName;
            // The row to change is picked by the login user's name, not by any key on the given
            // entity.
            session.UpdateByWhere(stepInfo, "curUserName={0}", curUserName);
        }

        /// <summary>
        /// 获取上一次操作流程信息;
        /// </summary>
        public Self_StepInfo GetLastSelfStepInfo()
        {
            var session = Session;
            string curUserName = CurrentLoginUser.UserName;
            // Unlike GetStepInfo, no default is supplied, so the caller gets whatever the session
            // returns when the user has no row.
            return session.GetFristEntityByWhere<Self_StepInfo>("curUserName={0}", curUserName);
        }

        /// <summary>
        /// 获取流程信息;
        /// </summary>
        public Self_StepInfo GetStepInfo()
        {
            var session = Session;
            var curUserName = CurrentLoginUser.UserName;
            Self_StepInfo info = session.GetFristEntityByWhere<Self_StepInfo>("curUserName={0}", curUserName);
            // With no saved row, a blank entity with the same defaults as AddEmpty is returned
            // without being inserted, so callers such as AddTransferRecord get zero ids and empty
            // names instead of null.
            if (info == null)
            {
                info = new Self_StepInfo
                           {
                               Curusername = curUserName,
                               Exportfilename = string.Empty,
                               Exportphotopath = string.Empty,
                               Exportsuccesscnt = 0,
                               Exportsys = 0,
                               Importsuccesscnt = 0,
                               ProgressStep = 0,
                               Sourcefilename = string.Empty,
                               Sourcefilerecordcnt = 0,
                               Sourcephotopath = string.Empty,
                               Sourcesys = 0,
                               Trandetailsuccesscnt = 0,
                               Transortsuccesscnt = 0,
                               ImportFailureCnt = 0,
                               ExportFailureCnt = 0,
                               TransortFailureCnt = 0,
                               TrandetailFailureCnt = 0,
                               State = 0,
                               ShopName = string.Empty,
                               ShopId = 0
                           };
                return info;
            }

            return info;
        }

        /// <summary>
        /// 删除流程信息;
        /// </summary>
        public void DeleteStepInfo()
        {
            var session = Session;
            var curUserName = CurrentLoginUser.UserName;
            session.DeleteByWhere<Self_StepInfo>("curUserName={0}", curUserName);
        }

        /// <summary>
        /// 删除所有数据;
        /// </summary>
        public void DeleteAllData()
        {
            var curUserName = CurrentLoginUser.UserName;
            var session = Session;
            // Item ids are read before the items are deleted, because the child tables below are
            // matched by itemId and those ids could no longer be looked up afterwards.
            IList<int> itemIds = Session.GetIdListByWhere<Sp_item>("renrafenUserName={0}", curUserName);
            // For ids 3, 7 and 12 the child deletes below use the clause itemId in (3,7,12).
            string itemsId = ValuesConnectUtil.ConnectValuesWithComma(itemIds, WrapCharType.NoneWrap);
            session.DeleteByWhere<Sp_item>("renrafenUserName={0}", curUserName);
            session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", curUserName);
            session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}", curUserName);
            session.DeleteByWhere<Self_StepInfo>("Curusername={0}", curUserName);
            // With no items the string is empty and the child deletes are skipped, since an empty
            // in () list is not valid SQL.
            if (!string.IsNullOrEmpty(itemsId))
            {
                // Child rows are matched by item id only, not by user name.
                session.DeleteByWhere<Sp_foodSecurity>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_itemContent>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_property>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_sellProperty>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_shopSort>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_sysSort>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_pictures>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_customProperty>("itemId in (" + itemsId + ")", null);
                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + itemsId + ")", null);
            }
        }

        /// <summary>
        /// 往transferRecord表中插入数据;
        /// </summary>
        public void AddTransferRecord()
        {
            // Step info supplies the target system, shop id and shop name copied into every
            // record; with no saved step these are 0, 0 and empty.
            Self_StepInfo info = GetStepInfo();
            int SysId = info.Exportsys;
            string userName = CurrentLoginUser.UserName;
            string[] properties = { "id", "Name" };
            IList<Sp_item> itemList = Session.GetEntityListByWhere<Sp_item>("renrafenUserName = {0}", new object[] { userName }, properties);
            properties = new[] { "Syssortid", "Syssortname", "Itemid" };
            // All system sort rows are read without a filter and with only three columns; the
            // lookup below keeps just those whose Itemid is one of this user's items.
            IList<Sp_sysSort> sysSortList = Session.GetEntityListByWhere<Sp_sysSort>(null, null, properties);
            var items = new Dictionary<int, Sp_item>();
            foreach (Sp_item item in itemList)
            {
                // Dictionary.Add throws if two items share an id.
                items.Add(item.Id, item);
            }
            Sp_item itemTemp = null;
            Sp_transferRecord recordTemp = null;
            foreach (Sp_sysSort sortTemp in sysSortList)
            {
                Session session = Session;
                // Each sort row of a user's item makes one record, so an item with two system
                // sorts gives two records and an item with none gives none; item 5 named Tea with
                // sort 101 Drinks yields source ids 5 and 101 with names Tea and Drinks.
                if (items.ContainsKey(sortTemp.Itemid))
                {
                    itemTemp = items[sortTemp.Itemid];
                    recordTemp = new Sp_transferRecord();
                    recordTemp.Sourceitemid = itemTemp.Id;
                    recordTemp.Sourceitemname = itemTemp.Name;
                    recordTemp.Sourcesortid = sortTemp.Syssortid;
                    recordTemp.Sourcesortname = sortTemp.Syssortname;
                    recordTemp.RenrafenUserName = userName;
                    recordTemp.Targetsysid = SysId;
                    recordTemp.Targetshopid = info.ShopId;
                    recordTemp.Targetsortid = 0;
                    recordTemp.Targetsortname = string.Empty;
                    // A zero target item id is the value GettransferedList excludes, so new
                    // records count as not yet transferred.
                    recordTemp.Targetitemid = 0;
                    recordTemp.Targetshopsortid = 0;
                    recordTemp.Targetshopsortname = info.ShopName;
                    recordTemp.Integrity = 0;
                    recordTemp.Modifyinfo = string.Empty;
                    recordTemp.Modifytime = DateTime.Now;
                    session.Insert(recordTemp);

                }
            }
        }

        /// <summary>
        /// 获取已转换过的记录信息
        /// </summary>
        /// <returns></returns>
        public IList<Sp_transferRecord> GettransferedList()
        {
            Session s = Session;
            IList<Sp_transferRecord> resultList = s.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and targetItemId != 0", new object[] {CurrentLoginUser.UserName});
            // An empty result becomes null, so callers must test for null rather than for a count
            // of zero.
            if (resultList == null || resultList.Count == 0) return null;
            else return resultList;
        }

        public void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailList)
        {
            Session s = Session;
            // A null or empty list is ignored and nothing is sent to the database.
            if (spUploadTaskDetailList != null && spUploadTaskDetailList.Count > 0)
            {
                s.InsertList(spUploadTaskDetailList);
            }
        }

        public OperationData GetLastStep()
        {
            var session = Session;
            // The order by text rides inside the where clause, so the first row returned has the
            // latest ModifyTime, which AddStep sets.
            return session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", CurrentLoginUser.UserName);
        }

        public void AddStep(OperationData oparate)
        {
            var session = Session;
            // A null step does nothing and the user's existing steps stay.
            if (oparate != null)
            {
                try
                {
                    // Delete and insert share one transaction, so a failed insert rolls back the
                    // delete and the previous step stays; after commit the user has only this
                    // step.
                    session.BeginTransaction();
                    session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
                    oparate.ModifyTime = DateTime.Now;
                    session.Insert(oparate);
                    session.Commit();
                }
                catch(Exception ex)
                {
                    // The error is logged and the transaction rolled back before the exception
                    // goes on to the caller.
                    Log.WriteLog(ex);
                    session.Rollback();
                    throw ex;
                }
            }
        }

        public void ClearAllStep()
        {
            var session = Session;
            try
            {
                session.BeginTransaction();
                // Removes every saved step of the login user, so GetLastStep then finds none.
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", CurrentLoginUser.UserName);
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
