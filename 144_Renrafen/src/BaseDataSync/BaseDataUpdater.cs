/*
 * Runs a chosen list of base-data update tasks on a background thread, pulling rows changed on the
 * server since each table's stored last update time and writing them locally through
 * IUpdateTimeDao. StartUpdate hands the list to Excute, which walks the tasks in order while
 * mIsRunning stays true and sends each through RunTask to a per-kind updater. The updaters advance
 * the shared counters mTaskCount, mCurTaskIndex, mCurTaskMaxValue and mCurTaskValue, which
 * RaiseToolBaseDataProgressChangedEvent reads to report progress, passing through
 * ToolServer.InvokeLabel when required. When the loop ends or throws, one finish event reports the
 * outcome.
 */
namespace BaseDataSync
{
    using App.ToolBase.Update;
    using Dao.UpdateTime;
    using PropertyCopying;
    using Resources2;
    using Renrafen.ApiClient.Request.Amazon;
    using Renrafen.ApiClient.Request.Ship;
    using Renrafen.ApiClient.Request.SortMapping;
    using Renrafen.ApiClient.Response.Amazon;
    using Renrafen.ApiClient.Response.Ship;
    using Renrafen.ApiClient.Response.SortMapping;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using System.Xml;

    partial class BaseDataUpdater : PropertyCopier, IToolBaseDataService, IServiceBase
    {
        #region delegates
        /// <summary>
        /// Signature of RaiseToolBaseDataProgressFinishEvent, so that method can be passed to
        /// InvokeLabel.Invoke.
        /// </summary>
        private delegate void ProgressFinishedHandler(bool suc, string errMsg);
        /// <summary>
        /// Matches the five-argument overload of RaiseToolBaseDataProgressChangedEvent, which is
        /// the one this delegate binds to when progress is passed through InvokeLabel.
        /// </summary>
        private delegate void ProgressChangedHandler(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
        #endregion

        #region fields
        /// <summary>
        /// Backing delegate for the custom event accessors; null while nobody is subscribed, which
        /// the raise methods check.
        /// </summary>
        private Renrafen.ToolBox.IService.ToolBaseDataProgressChangedEventHanlder mToolBaseDataProgressChangedEvent;
        private Renrafen.ToolBox.IService.ToolBaseDataProgressFinishEventHanlder mToolBaseDataProgressFinishEvent;
        /// <summary>
        /// Every updater reads and writes stored update times and local rows through this; it must
        /// be non-null before StartUpdate.
        /// </summary>
        private IUpdateTimeDao mDataOperater;
        /// <summary>
        /// Set at the start of Excute and cleared by Stop or by RaiseMsgLabelInvoek; the task loop
        /// checks it before each task.
        /// </summary>
        private bool mIsRunning;
        private int mTaskCount;
        private int mCurTaskIndex;//当前进行的任务的下标
        private int mCurTaskMaxValue;//当前运行的任务的最大值
        private int mCurTaskValue;//当前运行的任务的完成数
        #endregion

        #region constructors

        /// <summary>
        /// All counters start at zero; the dao is kept exactly as passed in.
        /// </summary>
        public BaseDataUpdater(IUpdateTimeDao o)
        {
            mDataOperater = null;
            mIsRunning = false;
            mTaskCount = 0;
            mCurTaskIndex = 0;
            mCurTaskMaxValue = 0;
            mCurTaskValue = 0;

            mDataOperater = o;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns at once; the work runs on a new background thread, so it does not keep the
        /// process alive and results arrive only through the two events.
        /// </summary>
        public void StartUpdate(IList<ToolBaseDataTypeEnum> listData)
        {
            Thread threadExc = new Thread(Excute);
            threadExc.IsBackground = true;
            threadExc.Start(listData);
        }
        /// <summary>
        /// Becomes true only once the worker thread enters Excute, so right after StartUpdate it
        /// can still read false.
        /// </summary>
        public bool IsRunning
        {
            get { return mIsRunning; }
        }
        /// <summary>
        /// Does not interrupt the current task; the loop breaks before the next one, and since the
        /// flag is already false RaiseMsgLabelInvoek then raises no finish event.
        /// </summary>
        public void Stop()
        {
            mIsRunning = false;
        }
        #endregion

        #region public event 

        public event Renrafen.ToolBox.IService.ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged
        {
            add { mToolBaseDataProgressChangedEvent += value; }
            remove { mToolBaseDataProgressChangedEvent -= value; }
        }

        public event Renrafen.ToolBox.IService.ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish
        {
            add { mToolBaseDataProgressFinishEvent += value; }
            remove { mToolBaseDataProgressFinishEvent -= value; }
        }

        #endregion

        #region privates

        /// <summary>
        /// Calls the finish subscribers on the current thread; reached only through
        /// RaiseMsgLabelInvoek, either directly or through InvokeLabel.
        /// </summary>
        private void RaiseToolBaseDataProgressFinishEvent(bool suc, string msg)
        {
            if (mToolBaseDataProgressFinishEvent != null)
            {
                mToolBaseDataProgressFinishEvent(suc, msg);
            }
        }

        /// <summary>
        /// Thread entry point, so the task list arrives as object.
        /// </summary>
        private void Excute(object listABS)
        {
            try
            {
                mIsRunning = true;
                Thread.Sleep(200);

                IList<ToolBaseDataTypeEnum> tasks = null;
                // A null argument, or one that is not an IList<ToolBaseDataTypeEnum>, becomes an
                // empty list, and the run then reports success with no work done.
                if (listABS != null)
                {
                    tasks = listABS as IList<ToolBaseDataTypeEnum>;
                }
                if (tasks == null)
                {
                    tasks = new List<ToolBaseDataTypeEnum>();
                }

                mTaskCount = tasks.Count;
                mCurTaskIndex = 0;

                foreach (ToolBaseDataTypeEnum task in tasks)
                {
                    if (!mIsRunning)
                    {
                        break;
                    }
                    // Each task gets a fresh 0 to 100 progress scale, which its updater divides
                    // among its steps.
                    mCurTaskMaxValue = 100;
                    mCurTaskValue = 0;

                    // Reports the task as started before it runs.
                    RaiseToolBaseDataProgressChangedEvent();
                    RunTask(task);

                    // Advanced after the task, so progress text (which shows index + 1) reads 1
                    // for the first task while it runs.
                    mCurTaskIndex++;
                }
                // Success is reported even if single tasks failed, because RunTask logs and
                // swallows their exceptions.
                RaiseMsgLabelInvoek(true, null);
            }
            catch (Exception ex)
            {
                // Only exceptions escaping the loop itself reach here; the finish event carries a
                // fixed message and the exception is logged.
                RaiseMsgLabelInvoek(false, StringTable.GetText2(47154));
                Log.WriteLog(ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Sends one task to its updater; any exception is logged with the task value and swallowed
        /// so the next task still runs.
        /// </summary>
        private void RunTask(ToolBaseDataTypeEnum task)
        {
            try
            {
                switch (task)
                {
                    // The enum's zero value is accepted and does nothing.
                    case default(ToolBaseDataTypeEnum):
                        break;
                    case ToolBaseDataTypeEnum.GongGin:
                        UpdateGongGin();
                        break;
                    case ToolBaseDataTypeEnum.JingHuo:
                        UpdateJingHuo();
                        break;
                    case ToolBaseDataTypeEnum.Amazon:
                        UpdateAmazon();
                        break;
                    case ToolBaseDataTypeEnum.ShopList:
                        // The user's shops, synced as at sign-in (UserBaseDataTypeEnum.ShopData).
                        new ToolSync.ToolDataSyncWorker(ObjectGetter.GetDao<App.Sync.Data.ISyncDao>()).UpdateUserShops();
                        break;
                    // Unknown values throw, and the catch below logs them like any other task
                    // failure.
                    default: throw new Exception(StringTable.GetText2(47024) + task + StringTable.GetText2(47034));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(47178) + task.ToString() + StringTable.GetText2(31114), ex);
            }
        }
        /// <summary>
        /// The whole task range, 0 to mCurTaskMaxValue, goes to a single table.
        /// </summary>
        private void UpdateAmazon()
        {
            UpdateFromOneServerDataTable<AmazonBrowseNodeGetUpdateRequest, GetAmazonBrowseNodeListResponse, AmazonBrowseNodeDTO, Amazon_browseNode>(StringTable.GetText2(47194), 0, mCurTaskMaxValue);
        }
        /// <summary>
        /// Splits the range into five equal slices by integer division: with 100, mvaule is 20 and
        /// the tables start at 0, 20, 40, 60 and 80.
        /// </summary>
        private void UpdateJingHuo()
        {
            int mvaule = mCurTaskMaxValue / 5;

            UpdateFromOneServerDataTable<SysShipCompanyGetUpdateRequest, GetSysSysShipCompanyListResponse, SysSysShipCompanyDTO, Sys_sysShipCompany>(StringTable.GetText2(47232), 0, mvaule);
            UpdateFromOneServerDataTable<ShipCompanyGetUpdateRequest, GetSysShipCompanyListResponse, SysShipCompanyDTO, Sys_shipCompany>(StringTable.GetText2(47272), mvaule, mvaule);
            UpdateFromOneServerDataTable<ShipCompanyRelGetUpdateRequest, GetSysShipCompanyRelListResponse, SysShipCompanyRelDTO, Sys_shipCompanyRel>(StringTable.GetText2(47306), mvaule * 2, mvaule);
            UpdateFromOneServerDataTable<ShipTemplateGetUpdateRequest, GetSysShipTemplateListResponse, SysShipTemplateDTO, Sys_shipTemplate>(StringTable.GetText2(47346), mvaule * 3, mvaule);
            UpdateFromOneServerDataTable<ShipTemplateLableGetUpdateRequest, GetSysShipTemplateLableListResponse, SysShipTemplateLableDTO, Sys_shipTemplateLable>(StringTable.GetText2(47382), mvaule * 4, mvaule);
        }
        /// <summary>
        /// With 100, mvaule is 33; the two temp tables report no progress of their own, and
        /// UpdateNeedSortTable gets the slice starting at 66 with width 33, ending at 99.
        /// </summary>
        private void UpdateGongGin()
        {
            int mvaule = mCurTaskMaxValue / 3;

            UpdateOneTempServerDataTable(StringTable.GetText2(47428));
            UpdateOneTempServerDataTable(StringTable.GetText2(47454));
            UpdateNeedSortTable(mvaule * 2, mvaule);
        }

        /// <summary>
        /// Incremental sync of one named table: reads its stored time, asks the server for changes
        /// since then, applies them and stores the new time. On any error the stored time is left
        /// as it was, so the next run asks from the same point again.
        /// </summary>
        private void UpdateOneTempServerDataTable(string tempTable)
        {
            try
            {
                DateTime lastUpdateTime = mDataOperater.GetLastUpdateTime(tempTable);
                string strResult = "";

                strResult = Renrafen.ApiClient.NetShop.NetShopService.UpdateBaseData(CurrentLoginUser.Sequence, lastUpdateTime, tempTable);


                // Throws if the reply starts with the error marker, before any attempt to parse it
                // as XML.
                GetSucOrErrMsg(strResult);
                DateTime lastUpdate = GetDataTableLastUpdateTime(strResult);
                // MinValue means the reply had no child nodes; keeping the previous time stops the
                // stored time from being reset.
                if (lastUpdate == DateTime.MinValue)
                    lastUpdate = lastUpdateTime;

                mDataOperater.UpdateLastUpdateTime(tempTable, lastUpdate);
            }
            catch (Exception ex)
            {
                Log.WriteLog(StringTable.GetText2(47486) + tempTable + StringTable.GetText2(21522), ex);
            }
        }

        /// <summary>
        /// Parses the reply, turns each matching child into entities via OperateUpdateData, writes
        /// them, removes deleted rows when a suitable key is found, and returns the time read from
        /// a separate node.
        /// </summary>
        private DateTime GetDataTableLastUpdateTime(string doc)
        {
            XmlDocument xdoc = new XmlDocument();
            // No resolver, so loading the reply fetches no external resources.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(doc);
            XmlNode xn = null;

            XmlGetter xgtt = new XmlGetter(xdoc);

            XmlNode[] xns = xgtt.GetSelectedNodeChildren(StringTable.GetText2(47494));
            if (xns == null || xns.Length <= 0)
            {
                // An empty reply returns DateTime.MinValue, so the caller keeps its last update time.
                return DateTime.MinValue;
            }
            string TName = null;
            string[] primaryKeys = null;
            IList<BaseEntity> dataList = new List<BaseEntity>();

            for (int i = 0; i < xns.Length; i++)
            {

                xn = xns[i];
                // Names are compared after lower-casing; children with other names are skipped.
                if (xn.Name.ToLower() != StringTable.GetText2(47506))
                {
                    continue;
                }
                TName = xn.Attributes[StringTable.GetText2(47518)].Value;

                string kStr = xn.Attributes[StringTable.GetText2(47540)].Value;
                // The key attribute is '|'-separated, so "a|b" yields two keys.
                primaryKeys = kStr.Split('|');
                Renrafen.ToolBox.Business.Service.CommonUpdateDataService.OperateUpdateData(TName, primaryKeys, xn.InnerText, ref dataList);
            }
            UpdataDataWhichIsNotReturnFromLastUpdate(dataList);

            string primarykey = string.Empty;
            // Only the table name and keys of the last matching child are used here; if no child
            // matched, TName is null and nothing is deleted.
            if (TName != null && primaryKeys != null)
            {
                for (int i = 0; i < primaryKeys.Length; i++)
                {
                    // The first key whose trimmed, lower-cased form equals either name becomes the
                    // column for removing deleted rows.
                    if (primaryKeys[i] != null && (primaryKeys[i].ToLower().Trim() == StringTable.GetText2(31128) || primaryKeys[i].ToLower().Trim() == StringTable.GetText2(31138)))
                    {
                        primarykey = primaryKeys[i].ToLower().Trim();
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(primarykey))
            {
                mDataOperater.DeleteDataWhichHasDel(TName, primarykey);
            }

            // If this node is absent, xn is null and reading InnerText throws; the caller then
            // logs and keeps its stored time.
            xn = xgtt.GetSelectedNode(StringTable.GetText2(47562));

            string timeStr = xn.InnerText;

            return DataConvert.ToDateTime(timeStr);
        }

        /// <summary>
        /// Writes the entities in list order; a null or empty list does nothing.
        /// </summary>
        private void UpdataDataWhichIsNotReturnFromLastUpdate(IList<BaseEntity> YHDDdataList)
        {
            if (YHDDdataList != null && YHDDdataList.Count > 0)
            {
                for (int i = 0; i < YHDDdataList.Count; i++)
                {
                    mDataOperater.InsertOrUpdateEntity(YHDDdataList[i]);
                }
            }
        }

        /// <summary>
        /// Only a reply that starts with the marker (index 0) is an error; the text after the
        /// marker becomes the exception message.
        /// </summary>
        private void GetSucOrErrMsg(string strReceive)
        {
            if (strReceive != null && strReceive.Length > 0 && strReceive.IndexOf(StringTable.GetText2(47596)) == 0)
            {
                string ErrorMsg = strReceive.Substring(strReceive.IndexOf(StringTable.GetText2(47596)) + StringTable.GetText2(47596).Length);
                if (ErrorMsg != null)
                {
                    throw new Exception(ErrorMsg);//把错误设置出去
                }
            }
        }

        /// <summary>
        /// mainMaxValue is where this step's progress slice starts and oneTaskMaxValue its width. A
        /// user config flag makes the local sort relations be cleared once, the first time, before
        /// the incremental request.
        /// </summary>
        private void UpdateNeedSortTable(int mainMaxValue, int oneTaskMaxValue)
        {
            bool inited = DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig(StringTable.GetText2(1728), StringTable.GetText2(47612), StringTable.GetText2(47638), StringTable.GetText2(23216)));
            if (!inited)
            {
                mDataOperater.ClearUserSortRel();
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig(StringTable.GetText2(1728), StringTable.GetText2(47612), StringTable.GetText2(47638), StringTable.GetText2(23114));
            }
            string tableName = StringTable.GetText2(47662);
            UserSortRelGetListRequest request = new UserSortRelGetListRequest(mDataOperater.GetLoginDomainName());
            request.DomainName = mDataOperater.GetLoginDomainName();
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = mDataOperater.GetLastUpdateTime(tableName);

            UserSortRelGetListResponse response = request.GetResponse();

            // After the response arrives progress jumps halfway through the slice: with 66 and 33
            // that is 66 + 16 = 82.
            mCurTaskValue = mainMaxValue + oneTaskMaxValue / 2;

            RaiseToolBaseDataProgressChangedEvent();

            // On a server error the slice is marked complete but the stored time is not changed,
            // so the next run asks again from the same time.
            if (response.IsError)
            {
                Log.WriteLog(StringTable.GetText2(47486) + tableName + StringTable.GetText2(47696) + response.ErrorMessage);
                mCurTaskValue = mainMaxValue + oneTaskMaxValue;
                RaiseToolBaseDataProgressChangedEvent();
            }
            else if (response.UserSortRelList == null || response.UserSortRelList.Count <= 0)
            {
                // An empty list still stores the server's time, so the next request starts from
                // there.
                mCurTaskValue = mainMaxValue + oneTaskMaxValue;
                RaiseToolBaseDataProgressChangedEvent();
                mDataOperater.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
            }
            else
            {
                // Property lists are fetched once for the whole loop and reused by CopyProperties
                // for every row.
                PropertyInfo[] proInfos = typeof(UserSortRelDTO).GetProperties();

                Dictionary<string, PropertyInfo> localEntityProInfos = null;

                localEntityProInfos = GetPropertyMap(typeof(Sys_userSortRel));

                Sys_userSortRel localEntity = null;
                UserSortRelDTO serverDTO = null;
                int count = response.UserSortRelList.Count;

                int tempCurChangeValue = 0;

                for (int i = 0; i < count; i++)
                {
                    serverDTO = response.UserSortRelList[i];
                    // Rows flagged Del == 1 are removed locally by Id; every other row is copied
                    // into a new entity and inserted or updated.
                    if (serverDTO.Del == 1)
                    {
                        mDataOperater.DeleteDataByKey<Sys_userSortRel>(serverDTO.Id.ToString());
                    }
                    else
                    {
                        localEntity = new Sys_userSortRel();
                        CopyProperties(response.UserSortRelList[i], proInfos, localEntity, localEntityProInfos);
                        mDataOperater.InsertOrUpdateEntity(localEntity);
                    }
                    tempCurChangeValue = i + 1;
                    // Progress grows with rows done: first of 4 rows with 66 and 33 gives 66 +
                    // 0.25 * 33 = 74.25, about 74.
                    mCurTaskValue = DataConvert.ToInt(mainMaxValue + (tempCurChangeValue * 1.0 / count) * oneTaskMaxValue);

                    RaiseToolBaseDataProgressChangedEvent();
                }


                // Stored only after every row is written, so a failure midway leaves the old time
                // and those rows come back next run.
                mDataOperater.UpdateLastUpdateTime(tableName, DataConvert.ToDateTime(response.LastUpdateTime));
            }
        }

        /// <summary>
        /// Raises the finish event at most once per run: only while still running, clearing the
        /// flag first.
        /// </summary>
        private void RaiseMsgLabelInvoek(bool suc, string errMsg)
        {
            if (mIsRunning)
            {
                mIsRunning = false;
                if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
                {
                    ProgressFinishedHandler handler = new ProgressFinishedHandler(RaiseToolBaseDataProgressFinishEvent);
                    Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(handler, new object[] { suc, errMsg });
                }
                else
                {
                    RaiseToolBaseDataProgressFinishEvent(suc, errMsg);
                }
            }
        }

        /// <summary>
        /// Copies the shared counters into locals on the calling thread, so the values passed
        /// through InvokeLabel are the ones current at this call.
        /// </summary>
        private void RaiseToolBaseDataProgressChangedEvent()
        {
            int mainMaxValue = mTaskCount;
            int mainCurValue = mCurTaskIndex;

            int curTaskMaxValue = mCurTaskMaxValue;
            int curTaskValue = mCurTaskValue;
            string curProgressInfo = GetToolBaseProgressInfo1();

            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                ProgressChangedHandler handler = new ProgressChangedHandler(RaiseToolBaseDataProgressChangedEvent);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(handler, new object[] { mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo });
            }
            else
            {
                RaiseToolBaseDataProgressChangedEvent(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        private void RaiseToolBaseDataProgressChangedEvent(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            if (mToolBaseDataProgressChangedEvent != null)
            {
                mToolBaseDataProgressChangedEvent(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// Builds the progress text from the task count and the 1-based current position: the first
        /// of 3 tasks gives 3 and 1.
        /// </summary>
        private string GetToolBaseProgressInfo1()
        {
            return StringTable.GetText2(46972) + mTaskCount + StringTable.GetText2(47714) + (mCurTaskIndex + 1).ToString() + StringTable.GetText2(47018);
        }
        #endregion
    }
}
