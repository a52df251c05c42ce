/*
 * Runs a background loop that, every interval-plus-one seconds, reads the user's snatch tasks from
 * the data store and settles each one. For cloud-sourced tasks it downloads results from the
 * task's last download time and writes them to items. Items embedded in results are inserted as
 * new rows, and the task is then marked finished or moved back to local execution. Repeated failed
 * or empty downloads also move a task to local once configured limits are reached. Other tasks
 * with no failed items are marked finished, except that, when the ready-type switch is on, their
 * unfinished items may instead be handed to a new cloud task. Per-task counters live only inside
 * the thread, keyed by database task id.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.ToolBox.Business.Service.CloudSnatch;
using Renrafen.ToolBox.Business.Service.CloudSnatch.Response;
using App.Contracts.SnatchTasks;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;

namespace TaskSnatching
{
    /// <summary>
    /// 抓取任务下载线程
    /// </summary>
    internal class TaskSnatchWorker : ServiceRunner.IServiceRunner, IServiceBase
    {
        /// <summary>
        /// Compared with a task's Fromtype; any value other than TaskFromTypeCloud takes the local
        /// branch of the loop.
        /// </summary>
        private const int TaskFromTypeLocal = 0;
        private const int TaskFromTypeCloud = 1;
        /// <summary>
        /// Written onto items inserted from downloaded results, together with ItemSnatchStateInit.
        /// </summary>
        private const int ItemFromTypeCloud = 1;
        private const int ItemSnatchStateInit = 0;

        private bool _isRun = false;
        /// <summary>
        /// Each loop pass compares this with its own thread, so a thread replaced by a later Start
        /// leaves its loop.
        /// </summary>
        private volatile Thread _workerThread;
        private ISnatchDao _snatchDataSource;

        public TaskSnatchWorker(ISnatchDao dataSouce)
        {
            this._isRun = false;
            this._snatchDataSource = null;

            this._snatchDataSource = dataSouce;
        }


        public void Start()
        {
            if (_isRun == false)
            {
                _isRun = true;

                Thread thread = new Thread(new ThreadStart(ThreadStartMethod));
                thread.IsBackground = true;
                _workerThread = thread;
                thread.Start();
            }
        }

        public void Stop()
        {
            _isRun = false;
        }

        /// <summary>
        /// 线程开始方法
        /// </summary>
        private void ThreadStartMethod()
        {
            // Counts one-second passes; with the default interval 20, a poll runs on every 21st
            // pass, about 21 seconds apart.
            int loopNum = 0;
            // Consecutive null downloads per database task id; kept across polls and removed only
            // after a normal response.
            Dictionary<int, int> cloudSnatchFailedDownloadCount = new Dictionary<int, int>();
            // Consecutive polls per task that returned no items while the task was unfinished;
            // cleared the same way.
            Dictionary<int, int> cloudSnatchNoWaitItemCount = new Dictionary<int, int>();

            string user = CurrentLoginUser.UserName;

            // Defaults that apply when the config reads throw.
            int cloudSnatchFailedDownloadLimit = 4;
            int cloudSnatchWaitItemLimit = 20;
            int cloudSnatchDownloadInterval = 20;

            try
            {
                cloudSnatchFailedDownloadLimit = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig(SysConstConfig.BaseConfig, ConfigType.Value, SysConfigKey.CloudSnatchFailedDownloadLimit, ConfigDefaultValue.CloudSnatchFailedDownloadLimit));
                cloudSnatchWaitItemLimit = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig(SysConstConfig.BaseConfig, ConfigType.Value, SysConfigKey.CloudSnatchWaitItemLimit, ConfigDefaultValue.CloudSnatchWaitItemLimit));
                cloudSnatchDownloadInterval = DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig(SysConstConfig.BaseConfig, ConfigType.Value, SysConfigKey.CloudSnatchDownloadInterval, ConfigDefaultValue.CloudSnatchDownloadInterval));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                //默认应该不会抛异常
                cloudSnatchFailedDownloadLimit = 4;
                // All three are reset together because a read could throw after earlier ones had
                // already changed their values.
                cloudSnatchWaitItemLimit = 20;
                cloudSnatchDownloadInterval = 20;
            }

            while (_isRun && _workerThread == Thread.CurrentThread)
            {
                // There is no global initialisation gate here; each task is checked against its
                // own system id below.
                if (loopNum >= cloudSnatchDownloadInterval)
                {
                    try
                    {
                        // The task list is reloaded on every poll, so changes made by the previous
                        // poll (finished, moved to local or net) are seen.
                        IList<Snatch_task> taskList = this._snatchDataSource.GetTaskList(user);

                        for (int i = 0; i < taskList.Count; i++)
                        {
                            // The per-task try keeps one task's exception from stopping the rest
                            // of the list.
                            try
                            {
                                // Tasks whose snatcher is not initialised are skipped without
                                // touching any counter.
                                if (SnatcherFactory.IsInitial(taskList[i].Sysid) == false)
                                {
                                    continue;
                                }
                                int dataBaseTaskId = taskList[i].Id;

                                if (taskList[i].Fromtype == TaskFromTypeCloud)
                                {//来源于云

                                    #region 下载新任务的item

                                    //云抓服务是这么返回的，这个是根据time查询结果集，如果任务是第几次过来领取的时候是成功结束，第二次再过来领取的时候是没有返回结果，如果没有结果他这边就返回一个空的集合
                                    SnatchTaskDownloadResponse response = GetSnatchTaskDownload(user, CurrentLoginUser.Sequence, taskList[i].Nettaskid, taskList[i].Lastdownloadtime);

                                    #region 找不到任务 或者 get下来的东西是空的

                                    // Null covers a positive error code, a null deserialization
                                    // result and an exception in the helper. With the default
                                    // limit 4, the fourth consecutive null moves the task to
                                    // local.
                                    if (response == null)
                                    {
                                        if (cloudSnatchFailedDownloadCount.ContainsKey(dataBaseTaskId))
                                        {
                                            cloudSnatchFailedDownloadCount[dataBaseTaskId] = cloudSnatchFailedDownloadCount[dataBaseTaskId] + 1;
                                        }
                                        else
                                        {
                                            cloudSnatchFailedDownloadCount[dataBaseTaskId] = 1;
                                        }

                                        // The key was just set above, so only the count comparison
                                        // decides.
                                        if (cloudSnatchFailedDownloadCount.ContainsKey(dataBaseTaskId) && cloudSnatchFailedDownloadCount[dataBaseTaskId] >= cloudSnatchFailedDownloadLimit)
                                        {
                                            //切换到本地执行
                                            ChangeTaskToLocal(taskList[i]);
                                        }
                                    }
                                    else if (response.TaskFinish == false && (response.ItemList == null || response.ItemList.Count <= 0))
                                    {
                                        if (cloudSnatchNoWaitItemCount.ContainsKey(dataBaseTaskId))
                                        {
                                            cloudSnatchNoWaitItemCount[dataBaseTaskId] = cloudSnatchNoWaitItemCount[dataBaseTaskId] + 1;
                                        }
                                        else
                                        {
                                            cloudSnatchNoWaitItemCount[dataBaseTaskId] = 1;
                                        }

                                        // With the defaults (limit 20, about 21 seconds per poll),
                                        // a task that stays empty for about seven minutes is moved
                                        // to local.
                                        if (cloudSnatchNoWaitItemCount.ContainsKey(dataBaseTaskId) && cloudSnatchNoWaitItemCount[dataBaseTaskId] >= cloudSnatchWaitItemLimit)
                                        {
                                            //切换到本地执行
                                            ChangeTaskToLocal(taskList[i]);
                                        }
                                    }
                                    else
                                    {

                                        #region 正常返回结果处理

                                        // Stores the service's CurDownloadTime before the items
                                        // are processed, so the next request starts from that
                                        // time.
                                        this._snatchDataSource.UpdateTask(dataBaseTaskId, response.CurDownloadTime);

                                        if (response.ItemList != null)
                                        {
                                            for (int loopa = 0; loopa < response.ItemList.Count; loopa++)
                                            {
                                                
                                                // Items whose SnatchResult is still empty are left
                                                // unchanged and picked up by a later download.
                                                if (string.IsNullOrEmpty(response.ItemList[loopa].SnatchResult) == false)
                                                {
                                                    //采集已经有了结果
                                                    //初始项目 0 没有标题 1 有标题 只要有标题 标题设置为1 有图片（采集结果）00之类的  注意：不是单纯的01

                                                    int hasCached = 0;

                                                    // For an item with InitialStatus 0, SnatchResult is
                                                    // parsed as a JSON list of new items, which are
                                                    // re-stamped for this task and inserted; hasCached
                                                    // becomes 1 even if that list was empty.
                                                    if (response.ItemList[loopa].InitialStatus == 0 && string.IsNullOrEmpty(response.ItemList[loopa].SnatchResult) == false)
                                                    {
                                                        List<Snatch_item> newSnatchitemList = ParseSnatchItemList(response.ItemList[loopa].SnatchResult);
                                                        newSnatchitemList = ProcessDownNewSnatchitemList(newSnatchitemList, dataBaseTaskId);
                                                        if (newSnatchitemList != null && newSnatchitemList.Count > 0)
                                                        {
                                                            this._snatchDataSource.InsertNewItem(newSnatchitemList);
                                                        }
                                                        hasCached = 1;
                                                    }

                                                    // Every item with a result is updated, with
                                                    // hasCached 0 unless it went through the branch
                                                    // above.
                                                    this._snatchDataSource.UpdateItem(dataBaseTaskId, response.ItemList[loopa].OnlineKey, response.ItemList[loopa].SnatchResult, hasCached);
                                                }
                                            }
                                        }

                                        if (response.TaskFinish == true)
                                        {
                                            int sucCount = 0;
                                            int faildCount = 0;
                                            int failedNoRecord = 0;

                                            int itemCount = this._snatchDataSource.GetItemCount(dataBaseTaskId, out sucCount, out faildCount, out failedNoRecord);
                                            //任务完成
                                            if (this._snatchDataSource.IsSnatchItem(dataBaseTaskId))
                                            {
                                                // Only snatch-item tasks that were not transferred
                                                // and have any failure, with or without a record, go
                                                // back to local; all other finished cloud tasks are
                                                // marked finished.
                                                if (taskList[i].FromTypeTrans <= 0 && (failedNoRecord > 0 || faildCount > 0))
                                                {//云采集任务没有全采集成功,并且不是从转换过来的
                                    
                                                    ChangeTaskToLocal(taskList[i]);
                                                }
                                                else
                                                {
                                                    //设置成功
                                                    this._snatchDataSource.SetTaskFinish(dataBaseTaskId);
                                                }
                                            }
                                            else
                                            {
                                                this._snatchDataSource.SetTaskFinish(dataBaseTaskId);
                                            }
                                        }

                                        //重置清零
                                        cloudSnatchNoWaitItemCount.Remove(dataBaseTaskId);
                                        // Together with the removal just above, a normal response
                                        // clears both counters, so the limits only count
                                        // consecutive bad polls.
                                        cloudSnatchFailedDownloadCount.Remove(dataBaseTaskId);
                                        #endregion
                                    }
                                    #endregion

                                    #endregion
                                }
                                else
                                {
                                    #region 来源于本地且网络没有完成
                                    // Reached for any Fromtype other than cloud.
                                    int sucCount = 0;
                                    int faildCount = 0;
                                    int failedNoRecord = 0;

                                    int itemCount = this._snatchDataSource.GetItemCount(dataBaseTaskId, out sucCount, out faildCount, out failedNoRecord);
                                    //任务完成
                                    if (faildCount <= 0)
                                    {
                                        // Read from config on every check rather than once per
                                        // thread.
                                        bool loopUpdateSwitch = DataConvert.ToBoolean(AppConfig.GetConfig(SysConstConfig.BaseConfig, ConfigKey.CloudSnatchSwitchReadyType, ConfigType.Value));
                                        // Only an untransferred local task with failures lacking a
                                        // record is offered to the cloud. If no cloud task was
                                        // created it is finished; otherwise it has been switched
                                        // to net and is not finished.
                                        if (loopUpdateSwitch && taskList[i].FromTypeTrans <= 0 && taskList[i].Fromtype == TaskFromTypeLocal && failedNoRecord > 0)
                                        {
                                            //判断需要拦截的标识
                                            bool needOpera = isNeedLoopUpdate(taskList[i]);

                                            if (needOpera == false)
                                            {
                                                //设置任务结束标识符
                                                this._snatchDataSource.SetTaskFinish(dataBaseTaskId);
                                            }
                                        }
                                        else
                                        {
                                            //设置任务结束标识符
                                            this._snatchDataSource.SetTaskFinish(dataBaseTaskId);
                                        }
                                    }

                                    #endregion
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is logged and the loop moves to the next task.
                                Log.WriteLog("CS任务下载异常：", ex);
                                continue;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when loading the task list fails; the finally still resets the
                        // poll counter.
                        Log.WriteLog("CS任务下载异常：", ex);
                    }
                    finally
                    {
                        loopNum = 0;
                    }
                }
                else
                {
                    loopNum++;
                }

                Thread.Sleep(1000);
            }

            Thread.CurrentThread.Abort();
        }
        /// <summary>
        /// Edits the downloaded items in place and returns the same list; null or empty input is
        /// returned as is. Timestamps, counters, state, source and task id are overwritten, Id is
        /// cleared, and the self-assignments leave downloaded values such as online key and shop
        /// fields as they were.
        /// </summary>
        private List<Snatch_item> ProcessDownNewSnatchitemList(List<Snatch_item> snatchitemList, int snatchtaskID)
        {
            if (snatchitemList == null || snatchitemList.Count <= 0)
            {
                return snatchitemList;
            }
            Snatch_item value = null;
            for (int loopa = 0; loopa < snatchitemList.Count; loopa++)
            {
                value = snatchitemList[loopa];
                value.Createtime = DateTime.Now;
                value.Downloadnum = 0;
                value.Fromtype = ItemFromTypeCloud;
                value.Hasoperate = (int)ItemOperateState.等待检测;
                value.Itemonlinekey = value.Itemonlinekey;
                value.Modifytime = DateTime.Now;
                value.Resultcontent = string.Empty;
                value.Snatchstate = ItemSnatchStateInit;
                value.Sysid = value.Sysid;
                value.Taskid = snatchtaskID;
                value.Username = value.Username;
                value.SnatchType = value.SnatchType;
                value.ShopNick = value.ShopNick;
                value.IsTmall = value.IsTmall;
                value.InitialStatus = value.InitialStatus;
                value.TotalPage = value.TotalPage;
                value.ShopId = value.ShopId;

                value.Id = 0;
            }

            return snatchitemList;
        }

        /// <summary>
        /// Malformed JSON throws here and is caught by the caller's per-task try; a null or empty
        /// parse becomes a new empty list, so the caller never receives null.
        /// </summary>
        private List<Snatch_item> ParseSnatchItemList(string data)
        {
            JsonSerializer serializer = new JsonSerializer();
            JsonReader jsonReader = new JsonTextReader(new StringReader(data));
            List<Snatch_item> value = serializer.Deserialize(jsonReader, typeof(List<Snatch_item>)) as List<Snatch_item>;
            jsonReader.Close();

            if (value != null && value.Count > 0)
            {
                return value;
            }
            else
            {
                return new List<Snatch_item>();
            }
        }

        /// <summary>
        /// 任务 应该要回传给后台
        /// </summary>
        private bool isNeedLoopUpdate(Snatch_task item)
        {
            // Returns true only when a new cloud task was accepted and the local task was switched
            // to it; every other path, including an exception, returns false.
            if (item == null)
            {
                return false;
            }

            try
            {
                if (item.FromTypeTrans <= 0 && item.Fromtype == TaskFromTypeLocal)
                {
                    string user = CurrentLoginUser.UserName;
                    string sequence = CurrentLoginUser.Sequence;
                    int type;
                    string shopName;
                    int isTmall;
                    string[] exceptItems = GetWaitOperaItems(item.Id, out type, out shopName, out isTmall);

                    if (exceptItems != null && exceptItems.Length > 0)
                    {
                        //开始一个新的任务
                        int taskId = AcceptTask(item.Sysid, exceptItems, user, sequence, type, shopName, isTmall);

                        // AcceptTask returns 0 on failure, so no switch happens and the caller
                        // marks the task finished.
                        if (taskId > 0)
                        {
                            this._snatchDataSource.ChangeTaskToNet(item.Id, taskId);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("ReadyYFPlusSnatchTask", ex);
            }

            return false;
        }

        /// <summary>
        /// Collects the online keys of the task's items returned by GetItemListNoSuc; type, shop
        /// name and flag are copied from the first item only. Returns null when there are none.
        /// </summary>
        private string[] GetWaitOperaItems(int taskId, out int type, out string shopName, out int isTmall)
        {
            string[] items = null;
            type = 0;
            shopName = string.Empty;
            isTmall = 0;

            IList<Snatch_item> itemList = this._snatchDataSource.GetItemListNoSuc(taskId);

            if (itemList == null || itemList.Count <= 0)
            {
                return items;
            }

            items = new string[itemList.Count];

            for (int loopi = 0; loopi < itemList.Count; loopi++)
            {
                if (loopi == 0)
                {
                    type = itemList[loopi].SnatchType;
                    shopName = itemList[loopi].ShopNick;
                    isTmall = itemList[loopi].IsTmall;
                }

                items[loopi] = itemList[loopi].Itemonlinekey;
            }

            return items;
        }

        /// <summary>
        /// 请求开始任务
        /// </summary>
        private int AcceptTask(int sysId, string[] itemArr, string user, string sequence, int type, string shopName, int isTmall)
        {
            // Returns response.TaskId even when a positive error code was logged; returns 0 only
            // for a null response or an exception.
            int taskId = 0;
            try
            {
                string responseString = CloudService.SnatchTaskAcceptNew(sequence, user, itemArr, shopName, (isTmall == 1 ? true : false), type, sysId);

                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(responseString));
                SnatchTaskAcceptResponse response = serializer.Deserialize(jsonReader, typeof(SnatchTaskAcceptResponse)) as SnatchTaskAcceptResponse;
                jsonReader.Close();

                if (response != null)
                {
                    taskId = response.TaskId;

                    if (response.ErrorCode > 0)
                    {
                        Log.WriteLog("SnatchTaskAcceptNew返回错误一，错误码：" + response.ErrorCode + "，错误描述：" + response.ErrorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理AcceptTask异常", ex);
            }

            return taskId;
        }

        private void ChangeTaskToLocal(Snatch_task item)
        {
            if (item == null)
            {
                return;
            }

            // Only untransferred cloud tasks are moved; anything else passed here is ignored.
            if (item.FromTypeTrans <= 0 && item.Fromtype == TaskFromTypeCloud)
            {
                //切到本地来
                int netTaskId = item.Nettaskid;
                this._snatchDataSource.ChangeTaskToLocal(item.Id);

                if (netTaskId > 0 && item.Taskfinish <= 0)
                {
                    CancelNetTask(netTaskId);
                }
            }
        }

        /// <summary>
        /// The service's reply is ignored, and an exception propagates to the caller's per-task
        /// catch.
        /// </summary>
        private void CancelNetTask(int cancelTaskId)
        {
            string user = CurrentLoginUser.UserName;
            string sequence = CurrentLoginUser.Sequence;
            CloudService.CancelSnatchTask(sequence, user, cancelTaskId.ToString());
        }

        /// <summary>
        /// Returns null for any positive error code (all logged, with no silent codes), a null
        /// deserialization result or an exception.
        /// </summary>
        private SnatchTaskDownloadResponse GetSnatchTaskDownload(string user, string sequence, int nettaskid, DateTime lastdownloadtime)
        {
            try
            {
                String responseString = CloudService.SnatchTaskDownload(sequence, user, lastdownloadtime, nettaskid);
                JsonSerializer serializer = new JsonSerializer();
                JsonReader jsonReader = new JsonTextReader(new StringReader(responseString));
                SnatchTaskDownloadResponse response = serializer.Deserialize(jsonReader, typeof(SnatchTaskDownloadResponse)) as SnatchTaskDownloadResponse;
                jsonReader.Close();

                if (response != null)
                {
                    if (response.ErrorCode > 0)
                    {
                        Log.WriteLog("CloudService.SnatchTaskDownload接口返回错误，错误码：" + response.ErrorCode + "，错误描述：" + response.ErrorMessage);
                        return null;
                    }

                    return response;
                }
                else { return null; }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理ReadyCloudSnatchTask异常", ex);
            }

            return null;
        }
    }
}
