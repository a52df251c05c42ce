/*
 * Stores each user's progress through a supply-of-goods transfer: a Self_StepInfo row of counters
 * and file paths, Sp_transferRecord rows that pair items with their categories, and an
 * OperationData step marker. Every query is scoped to CurrentLoginUser.UserName. Each use of
 * this.Session yields a new Session from CommonBaseDao, so a method's queries share one only when
 * it keeps a local reference. AddTransferRecord reads the step info through GetStepInfo, and
 * DeleteAllData clears all of these tables for the user.
 */
using System;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.SupplyOfGoods.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.Tool.SupplyOfGoods.IDao;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.SupplyOfGoods.Dao
{
    public class CommonDao : CommonBaseDao, ICommonDao
    {
      
        /// <summary>
        /// Inserts a Self_StepInfo for the current user with every counter zero and every string
        /// empty; it does not check whether the user already has one.
        /// </summary>
        public void AddEmpty()
        {
            var session = this.Session;

            string userName = CurrentLoginUser.UserName;

            Self_StepInfo stepInfo = new Self_StepInfo() {
                Curusername = userName,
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
                ShopName = string.Empty,
            };
           
            session.Insert<Self_StepInfo>(stepInfo);
        }



        /// <summary>
        /// Writes stepInfo over every Self_StepInfo row whose curUserName matches the logged-in
        /// user, whatever stepInfo.Curusername holds.
        /// </summary>
        public void Update(Self_StepInfo stepInfo)
        {            
            var session = this.Session;

            string userName = CurrentLoginUser.UserName;

            session.UpdateByWhere<Self_StepInfo>(stepInfo, "curUserName={0}",userName);
        }


        /// <summary>
        /// Returns the first step row stored for the current user, or null when there is none;
        /// unlike GetStepInfo it never substitutes a default.
        /// </summary>
        public Self_StepInfo GetLastSelfStepInfo()
        {
            var session = this.Session;

            string userName = CurrentLoginUser.UserName;

            Self_StepInfo stepInfo = session.GetFristEntityByWhere<Self_StepInfo>("curUserName={0}", userName);
            
            return stepInfo;

        }

        public Self_StepInfo GetStepInfo()
        {
            var session = this.Session;

            string userName = CurrentLoginUser.UserName;

            Self_StepInfo stepInfo = session.GetFristEntityByWhere<Self_StepInfo>("curUserName={0}", userName);

            // When the user has no stored row, a zeroed default is returned without being
            // inserted, so callers get a non-null object but must call AddEmpty before Update has
            // a row to change.
            if(null==stepInfo)
            {
                stepInfo = new Self_StepInfo() {
                    Curusername = userName,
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
                return stepInfo;
            }

            return stepInfo; 
        }

        public void DeleteStepInfo()
        {
            var session = this.Session;

            string userName = CurrentLoginUser.UserName;

            session.DeleteByWhere<Self_StepInfo>("curUserName={0}", userName);
        }

        /// <summary>
        /// Removes everything the current user has staged: items, upload task details, transfer
        /// records, step info, and the per-item child tables.
        /// </summary>
        public void DeleteAllData()
        {
            string renrafenUsern=CurrentLoginUser.UserName;

            var session=this.Session;

            //查询零售商下所有的商品信息Id
            IList<int> itemIdList = this.Session.GetIdListByWhere<Sp_item>("renrafenUserName={0}", renrafenUsern);


            // The ids are joined into a comma list such as 3,7, which is spliced into each in
            // (...) clause below.
            string itemIds= ValuesConnectUtil.ConnectValuesWithComma(itemIdList, WrapCharType.None);


            session.DeleteByWhere<Sp_item>("renrafenUserName={0}",renrafenUsern);

            session.DeleteByWhere<Sp_uploadTaskDetail>("renrafenUserName={0}", renrafenUsern);

            session.DeleteByWhere<Sp_transferRecord>("renrafenUserName={0}",renrafenUsern);

            session.DeleteByWhere<Self_StepInfo>("Curusername={0}", renrafenUsern);
               

            // The child-table deletes run only when at least one id was joined; otherwise the in
            // () clause would be empty.
            if(!string.IsNullOrEmpty(itemIds))
            {
                session.DeleteByWhere<Sp_foodSecurity>("itemId in ("+itemIds+")",null);

                session.DeleteByWhere<Sp_itemContent>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_property>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_sellProperty>("itemId in ("+itemIds+")",null);

                session.DeleteByWhere<Sp_shopSort>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_sysSort>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_pictures>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_customProperty>("itemId in (" + itemIds + ")", null);

                session.DeleteByWhere<Sp_customPropertyValue>("itemId in (" + itemIds + ")", null);
            }
        }

        /// <summary>
        /// Creates one transfer record for each pairing of the user's items with their Sp_sysSort
        /// rows, and stamps each record with the export system and target shop from the current
        /// step info. Target category and item ids start at 0, which keeps these records out of
        /// GettransferedList until they are filled in.
        /// </summary>
        public void AddTransferRecord()
        {
            Self_StepInfo selfStepInfo=this.GetStepInfo();

            int sysId = selfStepInfo.Exportsys;

            string renrafenUserName=CurrentLoginUser.UserName;

            string [] columns=new string[]
            {
                 "id",
                 "Name"
            };


            //取得主库中零售商下所有的items
            IList<Sp_item> itemList= this.Session.GetEntityListByWhere<Sp_item>("renrafenUserName = {0}", new object[] { renrafenUserName }, columns);

            columns=new string[]
            {
                "Syssortid",
                "Syssortname",
                "Itemid"
            };

            // No filter is applied, so every Sp_sysSort row is read; rows for other users' items
            // are dropped by the dictionary lookup below.
            IList<Sp_sysSort> sortList= this.Session.GetEntityListByWhere<Sp_sysSort>(null, null, columns);

            //convert itemList To Dictionary
            Dictionary<int, Sp_item> itemDictionary = new Dictionary<int, Sp_item>();

            // Dictionary.Add throws ArgumentException if the item list holds the same id twice.
            foreach(Sp_item item in itemList)
            {
                itemDictionary.Add(item.Id, item);
            }

            Sp_item item_1 = null;

            Sp_transferRecord tranRecord = null;

            foreach (Sp_sysSort sysSort in sortList)
            {
                var session = this.Session;

                // Example: items {5: A} and sort rows (10, X, item 5) and (11, Y, item 9) produce
                // one record, item 5 in category 10; the row for item 9 is skipped. An item with
                // two sort rows gets two records.
                if(itemDictionary.ContainsKey(sysSort.Itemid))
                {
                    item_1 = itemDictionary[sysSort.Itemid];

                    tranRecord = new Sp_transferRecord();

                    tranRecord.Sourceitemid = item_1.Id;

                    tranRecord.Sourceitemname = item_1.Name;

                    tranRecord.Sourcesortid = sysSort.Syssortid;

                    tranRecord.Sourcesortname = sysSort.Syssortname;

                    tranRecord.RenrafenUserName = renrafenUserName;

                    tranRecord.Targetsysid = sysId;

                    tranRecord.Targetshopid = selfStepInfo.ShopId;

                    tranRecord.Targetsortid = 0;

                    tranRecord.Targetsortname = string.Empty;

                    tranRecord.Targetitemid = 0;

                    tranRecord.Targetshopsortid = 0;

                    tranRecord.Targetshopsortname = selfStepInfo.ShopName;

                    tranRecord.Integrity = 0;

                    tranRecord.Modifyinfo = string.Empty;

                    tranRecord.Modifytime = DateTime.Now;

                    session.Insert<Sp_transferRecord>(tranRecord);
                }
            }
        }


        /// <summary>
        /// Returns the user's records whose target item id has been set; when there are none it
        /// returns null rather than an empty list, so callers must check for null.
        /// </summary>
        public IList<Sp_transferRecord> GettransferedList()
        {
            Session session = this.Session;

            IList<Sp_transferRecord> transferedList = session.GetEntityListByWhere<Sp_transferRecord>("renrafenUserName={0} and targetItemId != 0",ToolBox.Common.CurrentLoginUser.UserName);

            if (null == transferedList || transferedList.Count == 0)
                return null;
            else
                return transferedList;
        }


        public void InsertUploadTaskDetailList(IList<Sp_uploadTaskDetail> spUploadTaskDetailList)
        {
            Session session =this.Session;

            // A null or empty list is ignored and no insert call is made.
            if(null!=spUploadTaskDetailList&&spUploadTaskDetailList.Count>0)
            {
                session.InsertList<Sp_uploadTaskDetail>(spUploadTaskDetailList);
            }
        }

        public OperationData GetLastStep()
        {
            var session = this.Session;

            // The order by clause is appended to the where text, so the first row returned is the
            // user's most recently modified OperationData.
            return session.GetFristEntityByWhere<OperationData>("renrafenUserName={0}  order by ModifyTime desc", ToolBox.Common.CurrentLoginUser.UserName);
        }

        /// <summary>
        /// Replaces the user's stored step: the old rows are deleted and the new one inserted with
        /// the current time in one transaction. The user is left with just this row, or with the
        /// previous rows if anything fails. A null argument does nothing.
        /// </summary>
        public void AddStep(OperationData oparate)
        {
            var session = this.Session;

            if (null != oparate)
            {
                try
                {
                    session.BeginTransaction();
                    session.DeleteByWhere<OperationData>("renrafenUserName={0}", ToolBox.Common.CurrentLoginUser.UserName);
                    // ModifyTime is set here so that the ordering in GetLastStep picks this row.
                    oparate.ModifyTime = DateTime.Now;
                    session.Insert<OperationData>(oparate);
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

        /// <summary>
        /// Deletes all of the user's OperationData rows in one transaction, rolling back and
        /// rethrowing on failure; afterwards GetLastStep has no row of the user's to return.
        /// </summary>
        public void ClearAllStep()
        {
            Session session = this.Session;
            try
            {
                session.BeginTransaction();
                session.DeleteByWhere<OperationData>("renrafenUserName={0}", ToolBox.Common.CurrentLoginUser.UserName);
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
