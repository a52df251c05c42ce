/*
 * Runs a background polling loop that, for the current login user, loads the user's snatch tasks
 * from the DAO and reconciles each one with the cloud service. Start launches the worker thread
 * and Stop clears _inExc. The loop also ends when _workThread no longer refers to the running
 * thread. For tasks whose Fromtype is 云端采集, results are fetched by SnatchTaskDownload, parsed by
 * JsonDeserialize, rewritten by OperateItemList and stored through the DAO. Repeated failed or
 * empty downloads hand the task to ChangeTaskToLocal. Other tasks that have no finished items are
 * resubmitted through GeItemOnlineKeysOfNoDownload, SubmitToServer and ChangeTaskToNet, or else
 * marked finished.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Business.IService.CloudSnatch;
using Renrafen.ToolBox.Business.IDao.CloudSnatch;
using System.Threading;
using Renrafen.ToolBox.Tool.CloudSnatch;
using Renrafen.ToolBox.DbEntity;
using Newtonsoft.Json;
using System.IO;
using Renrafen.ApiClient.CloudSnatch;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.DataRef.CloudSnatch.Snatch;
namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
    using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

    internal class SnatchTaskRefreshService : ISnatchTaskRefreshService, IServiceBase
    {
        /// <summary>
        /// Run flag shared between the callers of Start/Stop and the worker loop, which reads it
        /// once per one-second tick.
        /// </summary>
        private bool _inExc = false;       //是否工作
        /// <summary>
        /// Holds the thread that owns the loop; any other thread still running TaskRefresh sees the
        /// mismatch and leaves its loop.
        /// </summary>
        private volatile Thread _workThread;
        /// <summary>
        /// Every DAO call below runs on the worker thread, inside TaskRefresh or the helpers it
        /// calls.
        /// </summary>
        private ISnatchTaskRefreshDao _dao = null; //依赖注入
        public SnatchTaskRefreshService(ISnatchTaskRefreshDao dao)
        {
            _dao = dao;
        }

        #region ISnatchTaskRefreshService 成员

        /// <summary>
        /// Calling Start again while running does nothing; after Stop, the old thread may still be
        /// inside its one-second sleep when a new one starts, and it then ends without another pass.
        /// </summary>
        public void Start()
        {
            if (!_inExc)
            {
                _inExc = true;
                // The thread is a background thread, so the process can exit without waiting for
                // the loop to end.
                Thread thr = new Thread(new ThreadStart(TaskRefresh));
                thr.IsBackground = true;
                // Set before Start so that the identity check in the loop condition already holds
                // on the first iteration.
                _workThread = thr;
                thr.Start();
            }
        }

        public void Stop()
        {
            // Does not wait for the worker; the loop notices within about one second, at its next
            // condition check.
            _inExc = false;
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 抓取任务刷新
        /// </summary>
        private void TaskRefresh()
        {
            // Counts one-second ticks between passes: with refreshInterval 20, ticks take it from
            // 0 to 20, so the first pass runs after about 20 s and later passes about every 21 s,
            // because the pass itself also sleeps once.
            int jumpCount = 0; //计数器
            // Consecutive-failure count per local task Id; kept only in memory, so it starts empty
            // each time a worker thread starts.
            Dictionary<int, int> dicFailCount = new Dictionary<int, int>(); //失败记录集
            // Count of downloads per local task that returned no items while the task was still
            // unfinished; also in memory only.
            Dictionary<int, int> dicNotChangeCount = new Dictionary<int, int>(); //未改变记录集
            // The user name is read once for the whole life of the thread, while
            // CurrentLoginUser.Sequence is read again at each download.
            string userName = CurrentLoginUser.UserName;
            int maxCountOfFailDownload = 4;
            int maxCountOfNoChangeDownload = 20;
            int refreshInterval = 20;
            try
            {
                //系统参数设置
                maxCountOfFailDownload = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig("AppConfig", "CloudSnatch", "MaxCountOfFailDownload", "4"));
                maxCountOfNoChangeDownload = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig("AppConfig", "CloudSnatch", "MaxCountOfNoChangeDownload", "20"));
                refreshInterval = Renrafen.CommonUtil.DataConvert.ToInt(ToolServer.ConfigData.GetSysConfig("AppConfig", "CloudSnatch", "RefreshInterval", "20"));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                // Any exception resets all three values to their defaults, including a value that
                // was already read successfully.
                maxCountOfFailDownload = 4;
                maxCountOfNoChangeDownload = 20;
                refreshInterval = 20;
            }
            while (_inExc && _workThread == Thread.CurrentThread)
            {
                if (jumpCount >= refreshInterval)
                {
                    try
                    {
                        // Each pass reloads the full task list; an exception here skips the whole
                        // pass, and the finally block still restarts the tick count.
                        IList<Snatch_task> taskList = _dao.GetTaskList(userName);
                        for (int i = 0; i < taskList.Count; i++)
                        {
                            // Per-task try, so an exception in one task is logged and the loop
                            // goes on with the next task.
                            try
                            {

                                // Tasks whose Sysid is not initialised in SnatcherFactory are
                                // skipped untouched and looked at again on the next pass.
                                if (!SnatcherFactory.IsInitial(taskList[i].Sysid))
                                {
                                    continue;
                                }
                                int localTaskId = taskList[i].Id;
                                SnatchTaskDownloadResponse result = null;
                                if (taskList[i].Fromtype == (int)Tool_snatchTaskFromType.云端采集)
                                {
                                    result = SnatchTaskDownload(userName, CurrentLoginUser.Sequence, taskList[i].Nettaskid, taskList[i].Lastdownloadtime);
                                    // A null result covers an exception, an unparsable response
                                    // and a positive ErrorCode alike. With the default limit of 4,
                                    // the fourth null since the task's last good download calls
                                    // ChangeTaskToLocal.
                                    if (result == null)
                                    {
                                        if (dicFailCount.ContainsKey(localTaskId))
                                        {
                                            dicFailCount[localTaskId] = dicFailCount[localTaskId] + 1;
                                        }
                                        else
                                        {
                                            dicFailCount[localTaskId] = 1;
                                        }
                                        if (dicFailCount.ContainsKey(localTaskId) && dicFailCount[localTaskId] >= maxCountOfFailDownload)
                                        {//超过允许失败下载的次数，切换到本地抓取任务
                                            ChangeTaskToLocal(taskList[i]);
                                        }
                                    }
                                    else if (!result.TaskFinish && (result.ItemList == null || result.ItemList.Count <= 0))
                                    {
                                        // This branch is reached when the download worked but the
                                        // task is unfinished and has no items. With defaults, 20
                                        // such passes at about 21 s each, roughly 7 minutes, cause
                                        // the switch to local.
                                        if (dicNotChangeCount.ContainsKey(localTaskId))
                                        {
                                            dicNotChangeCount[localTaskId] = dicNotChangeCount[localTaskId] + 1;
                                        }
                                        else
                                        {
                                            dicNotChangeCount[localTaskId] = 1;
                                        }
                                        if (dicNotChangeCount.ContainsKey(localTaskId) && dicNotChangeCount[localTaskId] >= maxCountOfNoChangeDownload)
                                        {//超过下载但没有返回任何结果的次数时，切换到本地抓取任务
                                            ChangeTaskToLocal(taskList[i]);
                                        }
                                    }
                                    else
                                    {
                                        // Stores the server's CurDownloadTime; the next pass reads
                                        // it back as Lastdownloadtime and passes it to
                                        // SnatchTaskDownload.
                                        _dao.UpdateTask(localTaskId, result.CurDownloadTime);
                                        if (result.ItemList != null)
                                        {
                                            for (int j = 0; j < result.ItemList.Count; j++)
                                            {
                                                // Items whose SnatchResult is empty are neither
                                                // inserted nor updated.
                                                if (!string.IsNullOrEmpty(result.ItemList[j].SnatchResult))
                                                {
                                                    int initialStatus = 0;
                                                    // The result is inserted as new rows only when the
                                                    // item's InitialStatus is 0; initialStatus 1 is then
                                                    // passed to UpdateItem even if parsing produced no
                                                    // items.
                                                    if (result.ItemList[j].InitialStatus == 0 && !string.IsNullOrEmpty(result.ItemList[j].SnatchResult))
                                                    {
                                                        // A JSON error here throws to the per-task catch.
                                                        // UpdateTask has already run, but the later items,
                                                        // the finish check and the counter removal are
                                                        // skipped.
                                                        List<Snatch_item> tTotalItemList = JsonDeserialize(result.ItemList[j].SnatchResult); //对抓取结果进行反序列化
                                                        tTotalItemList = OperateItemList(tTotalItemList, localTaskId);  //修改部分字段
                                                        if (tTotalItemList != null && tTotalItemList.Count > 0)
                                                        {
                                                            _dao.InsertNewItem(tTotalItemList);  //插入数据
                                                        }
                                                        initialStatus = 1;
                                                    }
                                                    _dao.UpdateItem(localTaskId, result.ItemList[j].OnlineKey, result.ItemList[j].SnatchResult, initialStatus);
                                                }
                                            }
                                        }
                                        if (result.TaskFinish)
                                        {
                                            int allCount = 0, finishCount = 0, unFinishCount = 0, twice = 0;
                                            twice = _dao.GetItemCount(localTaskId, out allCount, out finishCount, out unFinishCount);
                                            if (_dao.IsSnatchItem(localTaskId))
                                            {
                                                // A task that has snatch items and was never
                                                // transferred (FromTypeTrans <= 0) goes to local
                                                // when any item counts as finished or unfinished;
                                                // every other case is marked finished.
                                                if (taskList[i].FromTypeTrans <= 0 && (unFinishCount > 0 || finishCount > 0))
                                                {//切换到本地任务
                                                    ChangeTaskToLocal(taskList[i]);
                                                }
                                                else
                                                {
                                                    _dao.SetTaskFinish(localTaskId);
                                                }
                                            }
                                            else
                                            {
                                                _dao.SetTaskFinish(localTaskId);
                                            }
                                        }
                                        // A successful download clears the counters of this task
                                        // only.
                                        dicNotChangeCount.Remove(localTaskId);
                                        dicFailCount.Remove(localTaskId);
                                    }
                                }
                                else
                                {
                                    // Tasks not sent through the cloud branch: nothing happens
                                    // while finishCount > 0, so only a task with no finished items
                                    // is resubmitted or closed.
                                    int allCount = 0, finishCount = 0, unFinishCount = 0, twice = 0;
                                    twice = _dao.GetItemCount(localTaskId, out allCount, out finishCount, out unFinishCount);
                                    if (finishCount <= 0)
                                    {
                                        // The CloudSnatch switch is read from config on every
                                        // check, so changing it takes effect on the next pass.
                                        bool cloudSnatch = DataConvert.ToBoolean(AppConfig.GetConfig("AppConfig", "Basic", "CloudSnatch"));
                                        if (cloudSnatch && taskList[i].FromTypeTrans <= 0 && taskList[i].Fromtype == (int)Tool_snatchTaskFromType.本地采集 && unFinishCount > 0)
                                        {//任务未完成，切换到网络抓取任务
                                            // If there are no unsuccessful items, the server gives
                                            // no positive id or an exception occurs, the task is
                                            // marked finished rather than left local.
                                            bool bRet = ChangeTaskToNet(taskList[i]);
                                            if (!bRet)
                                            {
                                                _dao.SetTaskFinish(localTaskId);
                                            }
                                        }
                                        else
                                        {
                                            _dao.SetTaskFinish(localTaskId);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("抓取任务刷新出现异常", ex);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("抓取任务刷新出现异常", ex);
                    }
                    finally
                    {
                        // Runs whether the pass succeeded or failed, so a failing pass still waits
                        // a full interval before the next try.
                        jumpCount = 0;
                    }
                }
                else
                {
                    jumpCount++;
                }
                // The one-second sleep is the tick; Stop takes effect within this delay.
                Thread.Sleep(1000);
            }
            Thread.CurrentThread.Abort();
        }
        /// <summary>
        /// 处理下载的任务列表
        /// </summary>
        /// <param name="itemList">返回的抓取结果</param>
        /// <param name="localTaskId">本地任务的ID</param>
        private List<Snatch_item> OperateItemList(List<Snatch_item> itemList, int localTaskId)
        {
            // Edits the items in place and returns the same list; a null or empty list is returned
            // as it is.
            if (itemList == null || itemList.Count <= 0)
            {
                return itemList;
            }
            Snatch_item it = null;
            for (int i = 0; i < itemList.Count; i++)
            {
                it = itemList[i];
                it.Createtime = DateTime.Now;
                it.Downloadnum = 0;
                it.Fromtype = (int)Tool_snatchItemFromType.云端下载;
                it.Hasoperate = (int)ItemOperateState.等待检测;
                it.Itemonlinekey = it.Itemonlinekey;
                it.Modifytime = DateTime.Now;
                it.Resultcontent = string.Empty;
                it.Snatchstate = 0;
                it.Sysid = it.Sysid;
                // Ties each downloaded item to the local task Id in place of any task id carried
                // in the JSON.
                it.Taskid = localTaskId;
                it.Username = it.Username;
                it.SnatchType = it.SnatchType;
                it.ShopNick = it.ShopNick;
                it.IsTmall = it.IsTmall;
                it.InitialStatus = it.InitialStatus;
                it.TotalPage = it.TotalPage;
                it.ShopId = it.ShopId;
                // Id is cleared to 0 before the list reaches InsertNewItem.
                it.Id = 0;
            }
            return itemList;
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private List<Snatch_item> JsonDeserialize(string result)
        {
            // Returns a new empty list, never null, when the JSON is null or an empty array;
            // malformed text throws to the caller.
            JsonSerializer js = new JsonSerializer();
            JsonReader reader = new JsonTextReader(new StringReader(result));
            List<Snatch_item> resItem = js.Deserialize<List<Snatch_item>>(reader);
            reader.Close();
            if (resItem != null && resItem.Count > 0)
            {
                return resItem;
            }
            return new List<Snatch_item>();
        }
        /// <summary>
        /// 将本地抓取任务转换为云抓取任务
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool ChangeTaskToNet(Snatch_task task)
        {
            // Returns true only when unsuccessful item keys exist, the server returns a positive
            // task id and the DAO update ran.
            if (task == null)
            {
                return false;
            }
            try
            {
                // Only a local task (Fromtype 本地采集) that was never transferred is submitted; any
                // other task returns false.
                if (task.FromTypeTrans <= 0 && task.Fromtype == (int)Tool_snatchTaskFromType.本地采集)
                {//从本地抓取任务转换为云抓取任务
                    string userName = CurrentLoginUser.UserName;
                    string sequence = CurrentLoginUser.Sequence;
                    int snatchType, isTamll;
                    string shopNick;
                    string[] itemOnlineKeys = GeItemOnlineKeysOfNoDownload(task.Id, out snatchType, out shopNick, out isTamll);
                    if (itemOnlineKeys != null && itemOnlineKeys.Length > 0)
                    {//向云端提交一个抓取任务
                        // A single request carries every unsuccessful key, with snatch type, shop
                        // nick and flag taken from the first item.
                        int netTaskId = SubmitToServer(task.Sysid, itemOnlineKeys, userName, sequence, snatchType, shopNick, isTamll);
                        if (netTaskId > 0)
                        {//向云端提交抓取任务成功
                            //修改抓取任务
                            _dao.ChangeTaskToNet(task.Id, netTaskId);
                            return true;
                        }
                    }
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("将本地抓取任务转换为云抓取任务时出现异常", ex);
            }
            return false;
        }
        /// <summary>
        /// 获取未下载或未下载成功的商品的OnlineKey
        /// </summary>
        /// <param name="taskId">任务ID</param>
        /// <param name="snatchType"></param>
        /// <param name="shopNick"></param>
        /// <param name="isTamll"></param>
        /// <returns></returns>
        private string[] GeItemOnlineKeysOfNoDownload(int taskId, out int snatchType, out string shopNick, out int isTamll)
        {
            // Returns null, not an empty array, when the task has no unsuccessful items. The out
            // values then stay 0 and empty.
            string[] itemOnlineKeys = null;
            snatchType = 0;
            shopNick = string.Empty;
            isTamll = 0;
            IList<Snatch_item> itemlist = _dao.GetItemListNoSuc(taskId);
            if (itemlist == null || itemlist.Count <= 0)
            {
                return itemOnlineKeys;
            }
            itemOnlineKeys = new string[itemlist.Count];
            for (int i = 0; i < itemlist.Count; i++)
            {
                if (i == 0)
                {
                    // Only the first item sets the out values; for example, with three items the
                    // array holds three keys while snatchType comes from item 0 alone.
                    snatchType = itemlist[i].SnatchType;
                    shopNick = itemlist[i].ShopNick;
                    isTamll = itemlist[i].IsTmall;
                }
                itemOnlineKeys[i] = itemlist[i].Itemonlinekey;
            }
            return itemOnlineKeys;
        }
        /// <summary>
        /// 把未下载或失败的抓取任务重新提交到服务器上
        /// </summary>
        private int SubmitToServer(int sysId, string[] itemOnlineKeys, string userName, string sequence, int snatchType, string shopNick, int isTmall)
        {
            // Returns 0 after an exception or a null response. A positive ErrorCode is logged, but
            // the TaskId from the response is still returned.
            int netTaskId = 0;
            try
            {
                // Only isTmall equal to 1 is sent as true; any other value is sent as false.
                string result = CloudService.SnatchTaskAcceptNew(sequence, userName, itemOnlineKeys, shopNick, (isTmall == 1 ? true : false), snatchType, sysId);
                JsonSerializer js = new JsonSerializer();
                JsonReader reader = new JsonTextReader(new StringReader(result));
                SnatchTaskAcceptResponse resJson = js.Deserialize<SnatchTaskAcceptResponse>(reader);
                reader.Close();
                if (resJson != null)
                {
                    netTaskId = resJson.TaskId;
                    if (resJson.ErrorCode > 0)
                    {
                        Log.WriteLog("提交抓取任务出现错误," + resJson.ErrorCode + "," + resJson.ErrorMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("提交抓取任务出现异常", ex);
            }
            return netTaskId;
        }
        /// <summary>
        /// 将抓取任务从云端转到客户端
        /// </summary>
        /// <param name="task">任务</param>
        private void ChangeTaskToLocal(Snatch_task task)
        {
            // A null task, a task already transferred or one whose Fromtype is not 云端采集 is left
            // unchanged.
            if (task == null)
            {
            }
            else if (task.FromTypeTrans <= 0 && task.Fromtype == (int)Tool_snatchTaskFromType.云端采集)
            {//云抓取任务转到本地抓取任务
                int taskId = task.Nettaskid;
                // The local change is stored first. The remote task is then cancelled only if it
                // has a positive id and Taskfinish <= 0.
                _dao.ChangeTaskToLocal(task.Id);
                if (taskId > 0 && task.Taskfinish <= 0)
                {
                    // Exceptions from the cancel call are not caught here or in
                    // CancelNetSnatchTask; they reach the per-task catch in TaskRefresh.
                    CancelNetSnatchTask(taskId);
                }
            }
            else
            {

            }
        }
        /// <summary>
        /// 取消指定ID的网抓取任务
        /// </summary>
        /// <param name="netTaskId">任务ID</param>
        private void CancelNetSnatchTask(int netTaskId)
        {
            string userName = CurrentLoginUser.UserName;
            string sequence = CurrentLoginUser.Sequence;
            // The login identity is read at call time, and the net task id is sent as its decimal
            // string.
            string result = CloudService.CancelSnatchTask(sequence, userName, netTaskId.ToString());
            if (!string.IsNullOrEmpty(result) && result.ToLower() != "{\"errorcode\":0}")
            {
            }
        }
        /// <summary>
        /// 下载网抓取任务
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="sequence">顺序号</param>
        /// <param name="taskId">网端任务ID</param>
        /// <param name="lastDownloadTime">上次下载时间</param>
        /// <returns>下载到的结果</returns>
        private SnatchTaskDownloadResponse SnatchTaskDownload(string userName, string sequence, int taskId, DateTime lastDownloadTime)
        {
            // Returns null after an exception, a null parse or an ErrorCode above 0; an ErrorCode
            // of 0 or below counts as success.
            try
            {
                string result = CloudService.SnatchTaskDownload(sequence, userName, lastDownloadTime, taskId);
                JsonSerializer js = new JsonSerializer();
                JsonReader reader = new JsonTextReader(new StringReader(result));
                SnatchTaskDownloadResponse resJson = js.Deserialize<SnatchTaskDownloadResponse>(reader);
                reader.Close();
                if (resJson != null)
                {
                    if (resJson.ErrorCode > 0)
                    {
                        Log.WriteLog("下载网抓取结果出现错误," + resJson.ErrorCode + "," + resJson.ErrorMessage);
                        return null;
                    }

                    return resJson;
                }
                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取网抓取任务出现异常", ex);
            }
            return null;
        }
        #endregion
    }
}
