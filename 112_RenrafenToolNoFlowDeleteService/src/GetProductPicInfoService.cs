/*
 * Collects every picture address used by each item in a list of online keys (main pictures, SKU
 * pictures, and pictures in the PC and mobile descriptions) and stores one Sp_itemContent record
 * per item through the injected DAO. StartGetProductPic hands the de-duplicated keys to a
 * coordinator thread (GetProData), which deals them round-robin to up to five worker threads. Each
 * worker calls GetShopItemPicByOnlinekey per key. That method fetches item JSON from a mobile
 * detail endpoint and, while responses look throttled, moves to a serialized path that also tries
 * a newer endpoint. GetPicUrlsByContent then joins the addresses. The workers share the counters,
 * idList, isLock, isFrist and _limitNum. The coordinator polls the finished count once a second
 * until it reaches the total or Stop clears _inExc, then raises the completed event; progress and
 * completion events are marshalled through ToolServer.InvokeLabel.
 */
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.NoFlowDelete.IDao;
using Renrafen.Tool.NoFlowDelete.IService;
using Renrafen.Tool.NoFlowDelete.ViewEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Configuration;

namespace Renrafen.Tool.NoFlowDelete.Service
{
    /// <summary>
    /// One instance carries the state of a run. GetProData resets the counters and idList at the
    /// start of each run, but isLock, isFrist and _limitNum carry over from earlier keys and runs.
    /// </summary>
    public class GetProductPicInfoService : BaseService, IGetProductPicInfoService
    {
        /// <summary>
        /// Number of distinct keys in the current run. It is the progress bar maximum and the
        /// target that _finishItemCount must reach before the coordinator stops waiting.
        /// </summary>
        private int _totalOnlinekeyCount;
        /// <summary>
        /// Counts keys that have finished, whatever the outcome. Worker threads raise it with
        /// Interlocked, and idList makes sure each key adds to it only once.
        /// </summary>
        private int _finishItemCount;
        /// <summary>
        /// Keys whose addresses were stored. Workers raise it with Interlocked, and with
        /// _errorCount it forms the progress bar's current value.
        /// </summary>
        private int _successCount;
        /// <summary>
        /// Keys that failed: an empty key, no entity or Data, an empty address list, or an
        /// exception.
        /// </summary>
        private int _errorCount;
        //定义委托
        private delegate void FireImportCompletedDel(int successCount, int failureCount);
        /// <summary>
        /// Same role as FireImportCompletedDel, for progress events.
        /// </summary>
        private delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);

        /// <summary>
        /// True while a run is active. GetProData sets it and Stop clears it. The coordinator also
        /// clears it once every key is finished or an exception reaches it. Workers read it through
        /// InExc before each key.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Storage for the finished address records, supplied through the constructor.
        /// </summary>
        IDeletePictureSpaceDao _deletePictureSpaceDao;
        /// <summary>
        /// Becomes true once any fetch reports throttling, which sends every later fetch through
        /// the lock on obj. The only line that assigns false is on the branch taken while it is
        /// already false, so after the first throttle it stays set for the life of the instance.
        /// </summary>
        private bool isLock;
        /// <summary>
        /// Retry budget for the current key on the serialized path. Each worker resets it to 0
        /// before each key. The field is shared by all five workers, so a reset in one worker also
        /// resets the count another worker is using.
        /// </summary>
        private int _limitNum;


        /// <summary>
        /// The DAO is the only dependency; events and counters are wired up afterwards.
        /// </summary>
        public GetProductPicInfoService(IDeletePictureSpaceDao deletePictureSpaceDao)
        {
            _deletePictureSpaceDao = deletePictureSpaceDao;
        }


        /// <summary>
        /// Asks the run to end. Workers finish the key they are on and return immediately for their
        /// remaining keys. The coordinator leaves its wait loop within about a second and raises
        /// the completed event with the counts reached so far.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public bool InExc
        {
            get
            {
                return _inExc;
            }
        }

        /// <summary>
        /// Does nothing for a null or empty list. Distinct removes repeated keys so the total
        /// matches the number of keys that can reach idList. For example, ["a","b","a"] becomes
        /// ["a","b"] with a total of 2, so the coordinator can see completion.
        /// </summary>
        public void StartGetProductPic(IList<string> onlinekeyList)
        {
            if (onlinekeyList != null && onlinekeyList.Count > 0)
            {
                Thread thread = new Thread(GetProData);
                // A background thread does not keep the process alive if the application exits
                // during a run.
                thread.IsBackground = true;
                thread.Start(onlinekeyList.Distinct().ToList());
            }
        }

        private void GetProData(object obj)
        {
            // Set here on the coordinator thread before any worker starts, so workers see a
            // running state from their first key.
            _inExc = true;
            var onlinekeyList = obj as IList<string>;
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            try
            {
                try
                {

                    // Counters are reset for each run. idList is replaced so keys finished in an
                    // earlier run count as finished again.
                    _errorCount = 0;
                    _successCount = 0;
                    _finishItemCount = 0;
                    _totalOnlinekeyCount = onlinekeyList.Count;
                    idList = new List<string>();
                    if (_totalOnlinekeyCount > 0)
                    {
                        IList<string> list1 = new List<string>();
                        IList<string> list2 = new List<string>();
                        IList<string> list3 = new List<string>();
                        IList<string> list4 = new List<string>();
                        IList<string> list5 = new List<string>();
                        // Deals key i to list number i % 5 + 1. For example, with 7 keys list1
                        // gets keys 0 and 5, list2 gets keys 1 and 6, and list3 to list5 get one
                        // key each. The loop stops dealing if Stop is called meanwhile.
                        for (int i = 0; i < onlinekeyList.Count && _inExc; i++)
                        {
                            if (i % 5 == 0)
                            {
                                list1.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 1)
                            {
                                list2.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 2)
                            {
                                list3.Add(onlinekeyList[i]);
                            }
                            else if (i % 5 == 3)
                            {
                                list4.Add(onlinekeyList[i]);
                            }
                            else
                            {
                                list5.Add(onlinekeyList[i]);
                            }

                        }
                        // Only non-empty lists get a worker, so a run with fewer than five keys
                        // starts fewer threads. Each worker walks its own list in order.
                        if (list1.Count > 0)
                        {
                            Thread thread = new Thread(BeginDownloadUseOtherThread);
                            thread.IsBackground = true;
                            thread.Start(list1);
                        }
                        if (list2.Count > 0)
                        {
                            Thread thread = new Thread(BeginDownloadUseOtherThread);
                            thread.IsBackground = true;
                            thread.Start(list2);
                        }
                        if (list3.Count > 0)
                        {
                            Thread thread = new Thread(BeginDownloadUseOtherThread);
                            thread.IsBackground = true;
                            thread.Start(list3);
                        }
                        if (list4.Count > 0)
                        {
                            Thread thread = new Thread(BeginDownloadUseOtherThread);
                            thread.IsBackground = true;
                            thread.Start(list4);
                        }
                        if (list5.Count > 0)
                        {
                            Thread thread = new Thread(BeginDownloadUseOtherThread);
                            thread.IsBackground = true;
                            thread.Start(list5);
                        }
                        // Polling loop that waits for the workers. Here the list is known to be
                        // non-null and non-empty, so the condition only ends the loop through the
                        // breaks below.
                        while (onlinekeyList != null && onlinekeyList.Count > 0)
                        {
                            // _finishItemCount grows only by one per distinct key recorded in
                            // idList. StartGetProductPic hands each key over once, so the finished
                            // count reaches the total when every key is done.
                            if (_finishItemCount >= _totalOnlinekeyCount)
                            {
                                _inExc = false;
                            }
                            if (!_inExc)
                            {
                                break;
                            }
                            // Checks once a second, so the completed event can follow the last
                            // finished key by up to a second.
                            Thread.Sleep(1000);
                        }

                        // By this point _inExc is already false, so the checks below do not raise
                        // the completed event a second time.
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                    else
                    {
                        foreach (string onlinekey in onlinekeyList)
                        {
                            if (!InExc)
                            {
                                break;
                            }
                            try
                            {
                                if (string.IsNullOrEmpty(onlinekey))
                                {
                                    _errorCount++;
                                    continue;
                                }
                                bool isLimit = false;
                                string responseContent = string.Empty;
                                var itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                                if (isLimit)
                                {
                                    Thread.Sleep(2000);
                                    itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                                }
                                if (itemTaobaoEntity == null || itemTaobaoEntity.Data == null)
                                {
                                    _errorCount++;
                                    continue;
                                }
                                Sp_itemContent newSpItemContent = new Sp_itemContent();
                                newSpItemContent.Itemid = 2;
                                newSpItemContent.Faultreason = onlinekey;
                                newSpItemContent.Content = GetPicUrlsByContent(itemTaobaoEntity, responseContent);
                                if (string.IsNullOrEmpty(newSpItemContent.Content))
                                {
                                    _errorCount++;
                                    Log.WriteLog("失败onlinekey：" + onlinekey);
                                    continue;
                                }
                                _deletePictureSpaceDao.AddSpItemContent(newSpItemContent);
                                _successCount++;
                            }
                            catch (Exception ex)
                            {
                                _errorCount++;
                                Log.WriteLog(ex);
                            }
                            finally
                            {
                                #region 进度条
                                viewEntity.TaskInfo = "正在从店铺中获取商品图片信息，请稍候...";//任务描述
                                viewEntity.MaxValue = onlinekeyList.Count;//进度条最大值
                                viewEntity.CurValue = _errorCount + _successCount;
                                int residue = viewEntity.MaxValue - viewEntity.CurValue;
                                viewEntity.ProgressInfo = string.Format("共{0}个商品，已获取{1}个，剩余{2}个", viewEntity.MaxValue, viewEntity.CurValue, residue);
                                FireProgressChangedThreadSafe(viewEntity);
                                #endregion
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Clearing _inExc before raising the event means neither the check after this
                    // block nor the outer handler raises it again for the same run.
                    Log.WriteLog(ex);
                    if (_inExc)
                    {
                        _inExc = false;
                        FireImportCompletedThreadSafe(_successCount, _errorCount);
                    }
                }
                // Raises the completed event only if nothing above has already cleared _inExc, so
                // this method raises it at most once per run.
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            catch (Exception ex)
            {
                // Last-resort handler with the same rule: the event is raised only if the run is
                // still marked active.
                Log.WriteLog(ex);
                if (_inExc)
                {
                    _inExc = false;
                    FireImportCompletedThreadSafe(_successCount, _errorCount);
                }
            }
            finally
            {
                // Aborts the coordinator thread when it is not the thread that owns
                // ToolServer.InvokeLabel.
                if (ToolServer.InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// 用单独的线程开始下载
        /// </summary>
        /// <param name="objOnlinekeyListInfo">List<string></param>
        private void BeginDownloadUseOtherThread(object objOnlinekeyListInfo)
        {
            // Body of one of the up-to-five workers. It handles its share of keys one at a time
            // and reports progress after each one.
            try
            {
                var onlinekeyList = objOnlinekeyListInfo as IList<string>;
                // The argument is the list dealt out by GetProData; anything else ends the worker
                // at once.
                if (onlinekeyList == null)
                {
                    return;
                }
                // There is no stop check here. After Stop, GetShopItemPicByOnlinekey returns at
                // once for each remaining key, but a progress event is still raised for each of
                // them.
                foreach (string onlinekey in onlinekeyList)
                {
                    // Gives the coming key a fresh budget of five throttled retries on the
                    // serialized path.
                    _limitNum = 0;
                    GetShopItemPicByOnlinekey(onlinekey);
                    FireProgress();
                }
            }
            catch (Exception ex)
            {
                // An exception escaping the per-key handling ends this worker's loop. The
                // exception is logged with a fixed message.
                Log.WriteLog("从店铺中获取商品图片出现异常！" + ex);
            }
            finally
            {
                // Aborts the worker thread unless it is already stopped.
                if (Thread.CurrentThread.ThreadState != ThreadState.Stopped)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// When true, the next fetch on the serialized path first tries the newer endpoint up to
        /// ten times, 3 seconds apart. It is set each time throttling is detected and cleared after
        /// that attempt. All workers share it.
        /// </summary>
        private bool isFrist = true;
        /// <summary>
        /// Distinct keys finished in the current run. It is checked and updated only under its own
        /// lock, because all five workers write to it.
        /// </summary>
        private List<string> idList = new List<string>();



        /// <summary>
        /// 通过商品的宝贝id获取商品图片
        /// </summary>
        /// <param name="onlinekeyInfo">商品的宝贝</param>
        private void GetShopItemPicByOnlinekey(object onlinekeyInfo)
        {
            // Fetches one item, builds its address list and stores it, adding one to either the
            // success or the error count. While isLock is false, workers fetch in parallel. On
            // throttling it sets isLock and isFrist and calls itself for the same key. The
            // recursive call does all the counting, and the caller returns straight after it.
            string onlinekey = onlinekeyInfo as string;
            // An empty key is counted as both an error and finished here, because this return
            // comes before the try whose finally block records finished keys.
            if (string.IsNullOrEmpty(onlinekey))
            {
                Interlocked.Increment(ref _errorCount);
                Interlocked.Increment(ref _finishItemCount);
                return;
            }
            // After Stop the key is not counted at all: it adds nothing to success, error or
            // finished.
            if (!InExc)
            {
                return;
            }
            try
            {
                //如果正在处理，那么就等待。
                var responseContent = string.Empty;
                ItemTaobaoEntity itemTaobaoEntity = null;

                bool isLimit = false;

                bool isSecond = false;
                // Serialized path, taken once any worker has seen throttling.
                if (isLock)
                {
                    // obj is static, so at most one thread, across every instance, fetches on this
                    // path at a time. The sleeps inside the lock space the requests out.
                    lock (obj)
                    {
                        // The first fetch after a throttle makes up to ten tries against the newer
                        // endpoint, each after a 3-second sleep, which can hold the lock for 30
                        // seconds or more. After that, isFrist is cleared so later keys use the
                        // single 1-second-spaced fetch below.
                        if (isFrist)
                        {
                            for (int i = 0; i < 10; i++)
                            {
                                Thread.Sleep(3000);
                                // responseContent stays empty on this path. GetPicUrlsByContent
                                // does not read its second argument, so the addresses are built
                                // from the entity alone.
                                itemTaobaoEntity = GetItemGetMobileResponseByOnlinekeyNew(onlinekey, ref isLimit);
                                if (!isLimit)
                                {
                                    break;
                                }
                            }
                            isFrist = false;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                            itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                        }


                        // Still throttled with fewer than five retries: count the retry, re-arm
                        // isFrist and start over for the same key. For example, five throttled
                        // results in a row take _limitNum from 1 to 5, and the sixth call falls
                        // through to the long retry below.
                        if (_limitNum < 5 && isLimit && !isSecond)
                        {
                            _limitNum = _limitNum + 1;
                            isLock = true;
                            isFrist = true;
                            // The recursive call happens while this thread holds obj. Monitor
                            // locks are reentrant, so it enters the lock again instead of waiting
                            // on itself.
                            GetShopItemPicByOnlinekey(onlinekeyInfo);
                            return;
                        }

                        // After five throttled retries, makes up to 50 more rounds, 3 seconds
                        // apart. Each round tries the older endpoint and then the newer one if
                        // still throttled. A key that stays throttled can hold the lock for
                        // several minutes, and whatever the last attempt returned is then
                        // processed below.
                        if ((_limitNum >= 5 && isLimit) || (isSecond && isLimit != false))
                        {
                            isSecond = true;
                            int t = 0;
                            itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                            while (isLimit && t < 50)
                            {
                                t = t + 1;
                                Thread.Sleep(3000);
                                itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                                if (isLimit)
                                {
                                    itemTaobaoEntity = GetItemGetMobileResponseByOnlinekeyNew(onlinekey, ref isLimit);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Parallel path: a single fetch. If it is throttled, every worker is switched
                    // to the serialized path and this key is retried on it.
                    itemTaobaoEntity = GetItemGetMobileResponseByOnlinekey(onlinekey, out responseContent, ref isLimit);
                    isLock = false;
                    isFrist = false;

                    if (isLimit)
                    {
                        isLock = true;
                        isFrist = true;
                        GetShopItemPicByOnlinekey(onlinekeyInfo);
                        return;
                    }
                }

                // The older fetch returns an entity with null Data after an exception, and the
                // newer one can return null. Either way the key counts as an error.
                if (itemTaobaoEntity == null || itemTaobaoEntity.Data == null)
                {
                    Interlocked.Increment(ref _errorCount);
                    return;
                }
                // The record carries the key in Faultreason, the constant 2 in Itemid, and the
                // semicolon-joined addresses in Content.
                Sp_itemContent newSpItemContent = new Sp_itemContent();
                newSpItemContent.Itemid = 2;
                newSpItemContent.Faultreason = onlinekey;
                newSpItemContent.Content = GetPicUrlsByContent(itemTaobaoEntity, responseContent);
                // An item with no addresses at all counts as an error, and nothing is stored for
                // it.
                if (string.IsNullOrEmpty(newSpItemContent.Content))
                {
                    Interlocked.Increment(ref _errorCount);
                    Log.WriteLog("失败onlinekey：" + onlinekey);
                    return;
                }
                _deletePictureSpaceDao.AddSpItemContent(newSpItemContent);
                Interlocked.Increment(ref _successCount);
            }
            catch (Exception ex)
            {
                // Any exception, including one from the DAO, counts as an error; the finally block
                // below still marks the key finished.
                Interlocked.Increment(ref _errorCount);
                Log.WriteLog(ex);
            }
            finally
            {
                // idList makes each key count toward _finishItemCount only once, even though
                // recursive retries of the same key also pass through this finally block. The five
                // workers share it, so it is locked.
                if (idList != null)
                {
                    lock (idList)
                    {
                        if (!idList.Contains(onlinekey))
                        {
                            idList.Add(onlinekey);
                            Interlocked.Increment(ref _finishItemCount);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 抛出进度条值
        /// </summary>
        private void FireProgress()
        {
            // Called by each worker after each key, so up to five threads can raise progress at
            // once; FireProgressChangedThreadSafe moves each event onto the UI thread.
            ProgressBarViewEntity viewEntity = new ProgressBarViewEntity();
            int max = 0;
            int current = 0;

            #region 进度条
            max = _totalOnlinekeyCount;//进度条最大值
            current = _finishItemCount;
            #region 保证稳定性
            if (max <= 0)
            {
                max = 1;
            }
            if (current > max)
            {
                current = max;
            }
            #endregion
            viewEntity.TaskInfo = "正在从店铺中获取商品图片信息，请稍候...";//任务描述
            viewEntity.MaxValue = _totalOnlinekeyCount;//进度条最大值
            // The current value is successes plus errors, so keys skipped after Stop do not move
            // the bar. For example, 10 keys with 6 stored and 1 failed gives 7 fetched and 3
            // remaining.
            viewEntity.CurValue = _errorCount + _successCount;
            int residue = viewEntity.MaxValue - viewEntity.CurValue;
            viewEntity.ProgressInfo = string.Format("共{0}个商品，已获取{1}个，剩余{2}个", viewEntity.MaxValue, viewEntity.CurValue, residue);
            FireProgressChangedThreadSafe(viewEntity);
            #endregion
        }
        /// <summary>
        /// Static, so the serialized path excludes fetches from every instance of this class, not
        /// only from this instance's workers.
        /// </summary>
        private static object obj = new object();

        #region 接口方法实现
        /// <summary>
        /// Raised with a ProgressBarViewEntity after each key, on the thread that owns
        /// ToolServer.InvokeLabel when called from a worker.
        /// </summary>
        public event GatherProductPicProgressChangedEventHandler GatherProductPicProgressChanged;
        /// <summary>
        /// Raised once per run with the success and failure counts.
        /// </summary>
        public event GatherProductPicCompletedEventHandler GatherProductPicCompleted;


        #endregion

        #region 通知UI方法实现
        private void FireImportCompleted(int successCount, int failureCount)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            var gatherProductPicCompleted = GatherProductPicCompleted;
            if (gatherProductPicCompleted != null)
            {
                gatherProductPicCompleted.Invoke(successCount, failureCount);
            }
        }
        /// <summary>
        /// From any other thread, Control.Invoke runs the handler on the thread that owns
        /// ToolServer.InvokeLabel and blocks the caller until the handler returns. This can stall a
        /// worker, or the coordinator, while the UI is busy.
        /// </summary>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireImportCompletedDel del = FireImportCompleted;
                ToolServer.InvokeLabel.Invoke(del, successCount, failureCount);
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }
        private void FireProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // Same local-copy pattern as FireImportCompleted.
            var gatherProductPicProgressChanged = GatherProductPicProgressChanged;
            if (gatherProductPicProgressChanged != null)
            {
                gatherProductPicProgressChanged.Invoke(viewEntity);
            }
        }
        /// <summary>
        /// Same marshalling as FireImportCompletedThreadSafe; callers pass a new or reused entity
        /// and the handler sees it as passed.
        /// </summary>
        private void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }
        #endregion

        /// <summary>
        /// 通过请求商品的手机端的json.
        /// </summary>
        /// <param name="onlineKey">商品的onlinekey</param>
        /// <param name="responseContent">返回的页面响应结果</param>
        /// <param name="isLimit">是否签名异常，如果签名异常，就重新再次获取。</param>
        /// <returns></returns>
        private ItemTaobaoEntity GetItemGetMobileResponseByOnlinekey(string onlineKey, out string responseContent, ref bool isLimit)
        {
            // isLimit is reset at the start of each call and set here when an exception is thrown
            // or when every fetch gave an empty body (an access-limited page comes back empty).
            // Incomplete responses are tracked only in the local isLimit2.
            isLimit = false;
            responseContent = string.Empty;
            // Starting from an empty entity means the exception path returns a non-null entity
            // whose Data is null. Callers treat that as a failed key.
            ItemTaobaoEntity entity = new ItemTaobaoEntity();
            try
            {
                string originalUrl = "http://item.taobao.com/item.htm?id={0}";
                originalUrl = string.Format(originalUrl, onlineKey);
                // The host comes from AppConfig, falling back to the built-in default when the
                // setting is null. The key fills the id parameter.
                string urlTemplate = (AppConfig.GetConfig("AppConfig", "Domain", "TaobaoMobileDetail") ?? "http://hws.m.taobao.com") + "/cache/wdetail/5.0/?id={0}&ttid=2013@taobao_h5_1.0.0";
                string url = string.Format(urlTemplate, onlineKey);
                // times starts at 1, so GetResponseResultBody retries an ERRCODE_QUERY_DETAIL_FAIL
                // body at most twice (sleeping 2 s and then 3 s) before returning it as is.
                int times = 1;
                responseContent = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"), "GET", true, url, ref times);
                string responseStatus = string.Empty;
                bool isLimit2 = true;
                if (!string.IsNullOrEmpty(responseContent))
                {
                    isLimit2 = false;
                }
                // An empty body deserializes to null, which triggers the second and third attempts
                // below. A non-JSON body throws instead, which the catch reports as throttling.
                entity = JsonConvert.DeserializeObject<ItemTaobaoEntity>(responseContent);
                if (entity == null)
                {
                    times = 1;
                    responseContent = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"), "GET", true, url, ref times);
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        isLimit2 = false;
                    }
                    entity = JsonConvert.DeserializeObject<ItemTaobaoEntity>(responseContent);
                }
                // Third and last attempt. Each attempt can itself make up to four requests inside
                // GetResponseResultBody.
                if (entity == null)
                {
                    times = 1;
                    responseContent = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"), "GET", true, url, ref times);
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        isLimit2 = false;
                    }
                    entity = JsonConvert.DeserializeObject<ItemTaobaoEntity>(responseContent);
                }
                // Up to here isLimit2 is true only when every body was empty, which is a throttled
                // fetch.
                isLimit = isLimit2;
                // The check below sets isLimit2 after it has been copied, so it does not change the
                // result.
                if (!isLimit2)
                {

                    if (entity == null)
                    {
                        isLimit2 = true;
                    }
                    else if (entity.Data == null || entity.Data.ItemInfoModel == null || string.IsNullOrEmpty(entity.Data.ItemInfoModel.Title))
                    {
                        isLimit2 = true;
                    }
                    else
                    {
                    }
                }

            }
            catch (Exception e)
            {
                // Network and parse failures are reported as throttling, so callers retry these
                // keys the same way as throttled ones.
                isLimit = true;
                Log.WriteLog("获取商品:" + onlineKey + "图片信息异常!" + e);
            }
            return entity;
        }


        /// <summary>
        /// 调用接口获取返回的 字符
        /// </summary>
        /// <param name="url">接口地址</param>
        /// <param name="encoding">编码格式</param>
        /// <param name="rquestMethod">页面请求方式（GET,POST）</param>
        /// <param name="isIE">是否ie游览器，如果是就传true</param>
        /// <param name="referer">goole拜访外部url验证，防止盗链，一般提供是本身的url</param>
        /// <param name="times">取值参数 1 or 2 ，递归调用该方法，保证返回的请求数据是正确的</param>
        /// <returns>页面html字符串</returns>
        private string GetResponseResultBody(string url, Encoding encoding, string rquestMethod, bool isIE, string referer, ref int times)
        {
            // Makes one request through CommonApiClient, retries empty results, and then inspects
            // the body. An access-limited page comes back as an empty string, which callers read
            // as throttling. A detail-failure code triggers a delayed recursive retry that is
            // counted through times.
            string result = string.Empty;

            CommonApiClient api = new CommonApiClient();
            //如果设置了cookie
            CookieCollection cookieCollection = new CookieCollection();
            // The cookie's domain follows the host: any URL containing ".taobao.com" gets that
            // domain, and every other URL gets the tmall one.
            if (url.Contains(".taobao.com"))
            {
                Cookie ck = new Cookie("tracknick", "demo_nick") { Domain = ".taobao.com" };
                cookieCollection.Add(ck);
            }
            else
            {
                Cookie ck = new Cookie("tracknick", "demo_nick") { Domain = ".tmall.com" };
                cookieCollection.Add(ck);
            }

            result = api.Invoke(url, encoding, rquestMethod, isIE, referer, cookieCollection);
            int tryNum = 0;
            // Up to three retries, so four requests in all. The 1-second sleep comes after each
            // retry, so the final retry is also followed by a wait.
            while (string.IsNullOrEmpty(result) && tryNum < 3)
            {
                tryNum++;
                result = api.Invoke(url, encoding, rquestMethod, isIE, referer, cookieCollection);
                Thread.Sleep(1000);
            }
            if (string.IsNullOrEmpty(result))
            {
                Log.WriteLog("请求失败:" + url);
            }

            // The body checks run only while times is below 3. Callers starting at 1 get at most
            // two retries with a detail-failure code; the description fetchers start at 0 and get
            // up to three, sleeping 1, 2 and 3 seconds.
            if (!string.IsNullOrEmpty(result) && times < 3)
            {

                if (result.Contains("访问受限了"))
                {
                    Log.WriteLog("访问受限了:" + result);
                    // An empty return here is how GetItemGetMobileResponseByOnlinekey tells a
                    // limited page from a good one.
                    return string.Empty;
                }
                if (result.Contains("ERRCODE_QUERY_DETAIL_FAIL"))
                {
                    times = times + 1;
                    Thread.Sleep(times * 1000);
                    return GetResponseResultBody(url, encoding, rquestMethod, isIE, referer, ref times);
                }
            }

            return result;
        }

        /// <summary>
        /// 根据接口返回所有图片的地址内容
        /// </summary>
        /// <param name="itemTaobaoEntity">具体类容的实体</param>
        /// <returns></returns>
        private string GetPicUrlsByContent(ItemTaobaoEntity itemTaobaoEntity, string content)
        {
            string itemPicUrls = string.Empty;
            string itemId = string.Empty;
            try
            {
                if (itemTaobaoEntity != null && itemTaobaoEntity.Data != null)
                {
                    #region 获取商品基本信息中的商品图片地址
                    if (itemTaobaoEntity.Data != null && itemTaobaoEntity.Data.ItemInfoModel != null)
                    {
                        if (itemTaobaoEntity.Data.ItemInfoModel.picsPath != null && itemTaobaoEntity.Data.ItemInfoModel.picsPath.Count > 0)
                        {
                            itemId = itemTaobaoEntity.Data.ItemInfoModel.ItemId;
                            foreach (string picUrl in itemTaobaoEntity.Data.ItemInfoModel.picsPath)
                            {
                                string mUrl = picUrl.Replace("http://", "").Replace("https://", "");
                                if (!string.IsNullOrEmpty(mUrl))
                                {
                                    // Main pictures are appended without a duplicate check; every
                                    // later source checks against what is already in the string.
                                    itemPicUrls += mUrl.Substring(0, mUrl.LastIndexOf('.')) + ";";
                                }
                            }
                        }
                    }
                    #endregion
                    #region 获取sku属性里的商品图片地址
                    if (itemTaobaoEntity.Data != null && itemTaobaoEntity.Data.SkuModel != null && itemTaobaoEntity.Data.SkuModel.SkuProps != null && itemTaobaoEntity.Data.SkuModel.SkuProps.Count > 0)
                    {
                        foreach (SkuPropMobile skuProp in itemTaobaoEntity.Data.SkuModel.SkuProps)
                        {
                            if (skuProp.Values != null && skuProp.Values.Count > 0)
                            {
                                foreach (Value skuPropValue in skuProp.Values)
                                {
                                    string mUrl2;
                                    if (!string.IsNullOrEmpty(skuPropValue.ImgUrl))
                                    {
                                        mUrl2 = skuPropValue.ImgUrl.Replace("http://", "").Replace("https://", "");
                                        if (!string.IsNullOrEmpty(mUrl2))
                                        {
                                            mUrl2 = mUrl2.Substring(0, mUrl2.LastIndexOf('.'));
                                            // The duplicate test is a substring match on the whole
                                            // string. An address that is part of one already added
                                            // is also skipped: "x/y" is dropped if "x/y2" is
                                            // present.
                                            if (!itemPicUrls.Contains(mUrl2))
                                            {
                                                itemPicUrls += mUrl2 + ";";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                    #region 获取pc端详情和手机详情中的图片地址
                    String itemContent;
                    List<String> allPicList;

                    String wirelessDescContent;
                    List<String> allPicList2;
                    if (itemTaobaoEntity.Data != null && itemTaobaoEntity.Data.DescInfo != null)
                    {
                        // Starting tryNum at 1 allows two more fetches if the PC description comes
                        // back empty.
                        itemContent = GetpcDescContent(itemTaobaoEntity.Data.DescInfo.PcDescUrl, 1);
                        if (!string.IsNullOrEmpty(itemContent))
                        {
                            allPicList = GetAllPicUrlByItemContent(itemContent);
                            if (allPicList != null && allPicList.Count > 0)
                            {
                                foreach (string picUrl in allPicList)
                                {
                                    string mUrl = picUrl.Replace("http://", "").Replace("https://", "");
                                    if (!string.IsNullOrEmpty(mUrl))
                                    {
                                        mUrl = mUrl.Substring(0, mUrl.LastIndexOf('.'));
                                        if (!itemPicUrls.Contains(mUrl))
                                        {
                                            itemPicUrls += mUrl + ";";
                                        }
                                    }
                                }

                            }
                        }
                        // The PC content is passed along so the mobile description can fall back
                        // to the PC pictures when its own page has no usable pages data.
                        wirelessDescContent = GetWirelessDescContent(itemTaobaoEntity.Data.DescInfo.H5DescUrl, itemContent);
                        if (!string.IsNullOrEmpty(wirelessDescContent))
                        {
                            allPicList2 = GetAllPicUrlByItemContent(wirelessDescContent);
                            if (allPicList2 != null && allPicList2.Count > 0)
                            {
                                foreach (string picUrl in allPicList2)
                                {
                                    string mUrl = picUrl.Replace("http://", "").Replace("https://", "");
                                    if (!string.IsNullOrEmpty(mUrl))
                                    {
                                        mUrl = mUrl.Substring(0, mUrl.LastIndexOf('.'));
                                        if (!itemPicUrls.Contains(mUrl))
                                        {
                                            itemPicUrls += mUrl + ";";
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(itemPicUrls))
                    {
                        // Removes the separator left after the last address.
                        itemPicUrls = itemPicUrls.TrimEnd(';');
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("处理商品相关图片信息异常、商品id为：" + itemId + ex);
            }
            return itemPicUrls;
        }

        /// <summary>
        /// 获取pc详情
        /// </summary>
        /// <param name="pcDescUrl"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private string GetpcDescContent(string pcDescUrl, int tryNum)
        {
            #region 过程
            // Fetches the PC description as gb2312 and narrows it to the HTML held in the
            // wdescData script's tfsContent string. That HTML is then normalized so
            // GetAllPicUrlByItemContent can find absolute addresses. pcDescUrl must not be null:
            // StartsWith would throw, and the caller's handler would catch it.
            int times = 0;
            if (!pcDescUrl.StartsWith("http://") && !pcDescUrl.StartsWith("https://"))
            {
                pcDescUrl = "http://" + pcDescUrl;
            }
            string pcContent = GetResponseResultBody(pcDescUrl, Encoding.GetEncoding("gb2312"), "GET", true, pcDescUrl, ref times);
            if (!string.IsNullOrEmpty(pcContent))
            {
                String r1 = @"var\s*wdescData\s*=\s*{\s*tfsContent\s*:\s*'(?<itemContent>.*?)',";

                Regex re1 = new Regex(r1, RegexOptions.IgnoreCase);
                Match m1 = re1.Match(pcContent);
                if (m1 != null && m1.Success && !string.IsNullOrEmpty(m1.Groups["itemContent"].Value))
                {
                    pcContent = m1.Groups["itemContent"].Value;
                    r1 = "src\\s*=\\s*\"\\s*//";
                    re1 = new Regex(r1);
                    pcContent = re1.Replace(pcContent, "src=\"http://");
                    r1 = "background=\"\\s*//";
                    re1 = new Regex(r1);
                    pcContent = re1.Replace(pcContent, "background=\"http://");

                    //解决图片带webp后缀不能访问的问题
                    r1 = "\\.jpg_\\.webp";
                    re1 = new Regex(r1);
                    pcContent = re1.Replace(pcContent, ".jpg");
                    r1 = "(?is)<embed[^>]*?>";
                    re1 = new Regex(r1);
                    pcContent = re1.Replace(pcContent, string.Empty);
                }

            }
            // Finds alt attribute values up to the next whitespace or angle bracket. Matching ones
            // are rewritten below as src= so their addresses are picked up as pictures.
            String r = @"(?is)alt=(?<isImg>[^<>\s]*?)[\s<>]";
            Regex re = new Regex(r, RegexOptions.IgnoreCase);
            MatchCollection mc = re.Matches(pcContent);
            if (mc.Count > 0)
            {
                foreach (Match match in mc)
                {
                    var wa = match.Groups["isImg"].Value.ToLower();
                    if (wa.Contains("http://") || wa.Contains("https://") && (wa.Contains(".jpg") || wa.Contains(".jpeg") || wa.Contains(".png") || wa.Contains(".gif")))
                    {
                        pcContent = pcContent.Replace(match.Value, "src=" + match.Groups["isImg"].Value);
                    }
                }
            }

            var te = pcContent;
            if (string.IsNullOrEmpty(pcContent))
            {
                pcContent = te;
            }




            // An empty result is retried after 1 second while tryNum is below 3, so at most three
            // fetches start from tryNum 1.
            if (string.IsNullOrEmpty(pcContent) && tryNum < 3)
            {
                tryNum++;
                Thread.Sleep(1000);

                return GetpcDescContent(pcDescUrl, tryNum);

            }

            if (!string.IsNullOrEmpty(pcContent) && !pcContent.Contains("https:"))
            {
                pcContent = pcContent.Replace("http", "https");
            }
            return pcContent;

            #endregion
        }

        /// <summary>
        /// 获取手机端详情
        /// </summary>
        /// <param name="h5DescUrl"></param>
        /// <param name="pcContentDesc"></param>
        /// <returns></returns>
        private string GetWirelessDescContent(string h5DescUrl, string pcContentDesc)
        {
            #region 过程
            int times = 0;
            if (!h5DescUrl.StartsWith("http://") && !h5DescUrl.StartsWith("https://"))
            {
                h5DescUrl = "http://" + h5DescUrl;
            }
            string result = string.Empty;
            try
            {

                string response = GetResponseResultBody(h5DescUrl, Encoding.GetEncoding("gb2312"), "GET", true, h5DescUrl, ref times);
                string imgDescList = string.Empty;//用来拼接图片内容（后面需提交给商品编辑提供的<wapDesc><img></img><img></img></wapDesc>标签）
                string textDescList = string.Empty;//用来拼接文本内容（后面需提交给商品编辑提供的<wapDesc><txt></txt><txt></txt></wapDesc>标签）
                if (!string.IsNullOrEmpty(response))
                {
                    string pages = string.Empty;
                    String r = @"(?is)""pages"":\[(?<data>.*?)\],";
                    Regex re = new Regex(r);
                    Match m = re.Match(response);
                    if (m != null && m.Groups["data"].Success)
                    {
                        pages = m.Groups["data"].Value.Replace("\"", string.Empty).Replace(",", string.Empty);
                        pages = pages.Replace("＜", "<").Replace("＞", ">");
                        pages = pages.Replace("\\u00A0", " ");
                    }
                    //有些手机端详情中只有\U00A0这个文本记录 所以不能只判断这个
                    bool isPassnbsp = true;
                    if (!string.IsNullOrEmpty(pages))
                    {
                        re = new Regex(@"(?is)<txt>(?<txtValue>.*?)</txt>");
                        MatchCollection mc1 = re.Matches(pages);
                        foreach (Match match in mc1)
                        {
                            //判断文本是否为\U00A0
                            if ((mc1.Count == 1) && match.Groups["txtValue"].Value.Contains(@"\u00A0") && match.Groups["txtValue"].Value != @"\u00A0")
                            {
                                isPassnbsp = false;
                                break;
                            }
                        }
                    }

                    #region 获取有图片和文字描述的手机端详情
                    if ((!string.IsNullOrEmpty(pages)) && isPassnbsp != false)
                    {
                        // Matches either a tag carrying size=WxH or an img tag, and captures the
                        // text up to the next '<' as the picture. For example, a size=750x1000 tag
                        // gives maxSize "750" and its content.
                        re = new Regex(@"(?is)((size=(?<maxSize>.*?)x[^<>].*?)|(img))>(?<contentInfo>.*?)<");
                        MatchCollection mc3 = re.Matches(pages);
                        //拼接图片的内容
                        if (mc3 != null && mc3.Count > 0)
                        {
                            foreach (Match matchc3 in mc3)
                            {
                                // Pictures whose size tag gives a width below 450 are skipped;
                                // plain img tags carry no size and are always considered.
                                if (matchc3.Groups["maxSize"].Value != "" && DataConvert.ToInt(matchc3.Groups["maxSize"].Value) < 450)
                                {
                                    continue;
                                }
                                string imgContent = matchc3.Groups["contentInfo"].Value;
                                if (!imgContent.Contains(".gif") && imgContent.Contains("//"))
                                {
                                    imgDescList += "<img>" + imgContent.Replace("//", "http://") + "</img>";
                                }
                            }
                        }
                        //拼接文本内容
                        re = new Regex(@"(?is)<txt>(?<txtInfo>.*?)</txt>");
                        MatchCollection mc2 = re.Matches(pages);
                        if (mc2 != null && mc2.Count > 0)
                        {
                            foreach (Match matchc2 in mc2)
                            {
                                if (!matchc2.Groups["txtInfo"].Value.Trim().Equals(@"\u00A0") && !matchc2.Groups["txtInfo"].Value.Trim().Equals(@"&nbsp;"))
                                {
                                    textDescList += matchc2;
                                }
                            }
                        }
                    }
                    #endregion
                    #region 获取只有图片描述的手机端详情
                    else if (!string.IsNullOrEmpty(pcContentDesc))
                    {
                        re = new Regex(@"(?is)src=""(?<MPicUrl>.*?)""");
                        MatchCollection mc2 = re.Matches(pcContentDesc);
                        //拼接图片内容
                        if (mc2 != null && mc2.Count > 0)
                        {
                            foreach (Match matchc2 in mc2)
                            {
                                string imgContent = matchc2.Groups["MPicUrl"].Value;
                                if (! imgContent.Contains(".gif") && imgContent.Contains("http://"))
                                {
                                    imgDescList += "<img>" + imgContent + "</img>";
                                }
                            }
                        }

                    }
                    #endregion
                    //手机详情的内容格式为<wapDesc><img></img><img></img></wapDesc> 多个图片之间不可添加换行符、空格或文本内容；文本内容格式<wapDesc><txt>文字</txt><txt></txt></wapDesc>
                    if ((!string.IsNullOrEmpty(imgDescList)) || (!string.IsNullOrEmpty(textDescList)))
                    {
                        // Text entries come before pictures inside a single wapDesc element.
                        result = "<wapDesc>" + textDescList + imgDescList + "</wapDesc>";
                    }
                    else
                    {
                        result = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("下载商品手机详情出现异常", ex);
            }
            return result;
            #endregion
        }

        /// <summary>
        /// 获取所有图片信息
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public List<string> GetAllPicUrlByItemContent(string content)
        {
            List<string> _listPic = new List<string>();
            Regex regImg = new Regex(@"<\s*img\s+[^>]*(src)+[^>]*|http[s]?://[^<>\s&\u0022]+\.(?:jpg|gif|bmp|png|jpeg)[^<>""\s\(\)]*|(?<=background=[""]?)(http[s]?://)+[^>\s""]*|(?<=background=[""]?)file://[^>""]*\.(?:jpg|gif|bmp|png|jpeg)|(?<=background:url[(]?)file://[^>""]*\.(?:jpg|gif|bmp|png|jpeg)", RegexOptions.IgnoreCase);//不区分大小写匹配字符串中所有的图片地址

            MatchCollection matchCollection = regImg.Matches(content);
            Dictionary<string, string> dicurlValueFormSourceCode = new Dictionary<string, string>();
            if (matchCollection.Count > 0)
            {
                for (int preImgMatchIndex = 0; preImgMatchIndex < matchCollection.Count; preImgMatchIndex++)
                {
                    //获取所有图片的原地址
                    var curImgUrl = matchCollection[preImgMatchIndex].Groups[0].Value;
                    // Each match gets its own dictionary. Keys are the decoded addresses; the raw
                    // values are not used here.
                    dicurlValueFormSourceCode = GetSourceUrlDic(curImgUrl);
                    if (dicurlValueFormSourceCode != null && dicurlValueFormSourceCode.Count > 0)
                    {
                        foreach (var item in dicurlValueFormSourceCode)
                        {
                            if (!item.Key.Contains("spaceball.gif") && item.Key.Contains("//"))
                            {
                                _listPic.Add(item.Key);
                            }
                        }
                    }
                }
            }
            return _listPic;
        }

        /// <summary>
        /// 获取所有的图片的原地址
        /// </summary>
        /// <param name="mValue"></param>
        /// <returns></returns>
        private Dictionary<string, string> GetSourceUrlDic(string mValue)
        {
            //地址组合源码中<a href=Url>内容</a>
            Dictionary<string, string> dicurlValueFormSourceCode = new Dictionary<string, string>();
            // Maps each address found in one regex match to its raw text. A match that already
            // starts with http is kept as is. Otherwise, attribute fragments are pulled out,
            // sorted and unquoted, then kept if they pass the checks below. Empty input gives an
            // empty dictionary.
            List<String> mstrList = new List<string>();
            if (string.IsNullOrEmpty(mValue))
            {
                return dicurlValueFormSourceCode;
            }
            string url = string.Empty;//计算出来的url地址
            string urlValue = string.Empty;//计算出来的带双引号的url地址
            if (mValue.StartsWith("http", StringComparison.OrdinalIgnoreCase) || mValue.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                url = mValue;
                urlValue = mValue;
                dicurlValueFormSourceCode[url] = urlValue;
            }
            else
            {
                #region 处理background=,<val img_src... 和url(img_src//) 内容中图片的相对地址
                //url中可能存在单引号、双引号地址或者不带引号的地址 依据优先次序进行处理
                string mstr = string.Empty;
                // Pulls out alt=, src= and url(...) fragments. Each conditional group takes a
                // quoted value when a quote follows and an unquoted run otherwise; for example,
                // src="//x/y.jpg" yields the whole src="//x/y.jpg" fragment. Repeated fragments
                // are added once.
                MatchCollection regmatchcollection1 = Regex.Matches(mValue, @"alt=(?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s?]*)|src=(?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s>]*)|url\((?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s?]*)\)", RegexOptions.IgnoreCase);
                if (regmatchcollection1 != null && regmatchcollection1.Count > 0)
                {
                    foreach (Match matchcollect1 in regmatchcollection1)
                    {
                        mstr = matchcollect1.Groups[0].Value;
                        if (!mstrList.Contains(mstr))
                        {
                            mstrList.Add(mstr);
                        }
                    }
                    //这条件是用来判断 提取出来的值不进入 否则就包含
                    if (string.IsNullOrEmpty(mstr) || !Regex.IsMatch(mstr, @"alt=(?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s?]*)|src=(?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s>]*)|url\((?([""\'])[""\']([^""\']+?)[""\']|\s*[^\s?]*)\)", RegexOptions.IgnoreCase))
                    {
                        return dicurlValueFormSourceCode;
                    }
                }
                else//其余情况原则
                {
                    //通过正则表达式获取background中图片的地址url
                    MatchCollection regmatchcollection2 = Regex.Matches(mValue, @"(?<url>(file:///)?[^""]+\.(?:jpg|gif|bmp|png|jpeg))[\s""]?");
                    if (regmatchcollection2 != null && regmatchcollection2.Count > 0)
                    {
                        foreach (Match matchcollection3 in regmatchcollection2)
                        {
                            mstr = matchcollection3.Groups["url"].Value;
                            if (!string.IsNullOrEmpty(mstr.Trim()))
                                mstrList.Add(mstr);
                        }
                    }
                }
                #endregion
                //字符串进行排序
                mstrList.Sort();
                foreach (string str in mstrList)
                {
                    #region 字符串数据处理
                    //提取两个双引号中的地址 引号对数最多则情况最多
                    if (str.IndexOf('"') > 0)//双引号
                    {
                        int firstIndex = str.IndexOf('"') + 1;
                        int lenth = str.LastIndexOf('"') - str.IndexOf('"') - 1;
                        if (firstIndex >= 0 && lenth > 0)
                        {
                            //计算出来的带双引号的url地址
                            urlValue = str.Substring(firstIndex, lenth).Trim('\'');
                            //计算出来的url地址
                            url = HttpUtility.HtmlDecode(urlValue);
                        }
                    }
                    else if (str.IndexOf('\'') > 0)//相对单引号
                    {
                        int firstIndex = str.IndexOf('\'') + 1;
                        int lenth = (str.LastIndexOf('\'') - str.IndexOf('\'')) - 1;
                        if (firstIndex >= 0 && lenth > 0)
                        {
                            urlValue = str.Substring(firstIndex, lenth).Trim('\'');
                            //计算出来的url地址
                            url = HttpUtility.HtmlDecode(urlValue);
                        }
                    }
                    else if (str.Substring(str.Length - 1, 1) == "/")//不带双引号 无闭合
                    {
                        int firstIndex = str.IndexOf('=') + 1;
                        int lenth = str.Length - str.IndexOf('=') - 2;
                        if (firstIndex >= 0 && lenth > 0)
                        {
                            string strValue = str.Substring(firstIndex, lenth);
                            urlValue = strValue.Trim('\'');
                            //计算出来的url地址
                            url = HttpUtility.HtmlDecode(urlValue);
                        }
                    }
                    else//不带双引号
                    {
                        // Otherwise everything after '=' is kept. A fragment without '=' gives
                        // IndexOf -1, so firstIndex is 0 and the whole fragment is used, as with
                        // the fallback paths.
                        int firstIndex = str.IndexOf('=') + 1;
                        if (firstIndex >= 0)
                        {
                            string strValue = str.Substring(firstIndex);
                            urlValue = strValue.Trim('\'');
                            //计算出来的url地址
                            url = HttpUtility.HtmlDecode(urlValue);
                        }
                    }
                    #endregion
                    //处理含有file格式无法创建Request
                    bool isTrue = true;
                    // A file address is kept only if System.Uri can parse it.
                    if (url.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) >= 0 || url.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        try
                        {
                            new Uri(url);
                        }
                        catch (Exception)
                        {
                            isTrue = false;
                        }
                    }
                    //判断URL地址是否符合http://格式
                    else if (UrlUtil.IsValidUrl(url))
                    {
                        try
                        {
                            UrlUtil.GetHttpWebRequest(url);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                if (url.StartsWith("about:"))
                                {
                                    url = url.Replace("about:", "http:");
                                }
                                if (!url.StartsWith("http:"))
                                {
                                    url = "http:" + url;
                                }
                                UrlUtil.GetHttpWebRequest(url);
                            }
                            catch (Exception)
                            {
                                isTrue = false;
                            }
                        }
                    }
                    else
                    {
                        //如果地址是图片则不用判断是否存在
                        Match match = Regex.Match(url, @"http://[\S]+?\.jpg|\.gif|\.png|\.jpeg|\.bmp", RegexOptions.IgnoreCase);
                        if (match.Success)
                        {
                            isTrue = true;
                        }
                        else
                        {
                            isTrue = false;
                        }
                    }
                    //如果原色图片地址中的url地址不为null或者空值，则进入Dictionary中
                    if (isTrue && !string.IsNullOrEmpty(url.Trim()))
                    {
                        // Keys are trimmed and decoded, so two fragments that decode to the same
                        // address leave only the later one's raw value.
                        dicurlValueFormSourceCode[url.Trim()] = urlValue.Trim();
                    }
                }
            }
            return dicurlValueFormSourceCode;
        }

        /// <summary>
        /// Newer fetch. It asks the mtop detail endpoint for the item and copies the response into
        /// the ItemTaobaoEntity shape that the rest of this class reads. isLimit is set when the
        /// body signals FAIL_SYS_USER_VALIDATE without an item, when parsing fails, or on any other
        /// exception. An empty body gives null with isLimit false, so the serialized path counts
        /// the key as failed instead of retrying. The description URLs it returns point at the
        /// older host.
        /// </summary>
        private ItemTaobaoEntity GetItemGetMobileResponseByOnlinekeyNew(string onlineKey, ref bool isLimit)
        {
            ItemTaobaoEntity entity = null;
            isLimit = false;
            try
            {

                string originalUrl = "http://item.taobao.com/item.htm?id={0}";
                originalUrl = string.Format(originalUrl, onlineKey);
                string urlTemplate = "{\"itemNumId\":\"" + onlineKey + "\"}";

                // The JSON is percent-encoded before use as the data parameter. For example,
                // {"itemNumId":"123"} becomes %7B%22itemNumId%22%3A%22123%22%7D.
                urlTemplate = Uri.EscapeDataString(urlTemplate);
                string url = (AppConfig.GetConfig("AppConfig", "Domain", "TaobaoMtop") ?? "http://acs.m.taobao.com") + "/h5/mtop.taobao.detail.getdetail/6.0/?data={0}";


                url = string.Format(url, urlTemplate);

                int times = 1;

                string responseContent = GetResponseResultBody(url, Encoding.GetEncoding("utf-8"), "GET", true, url, ref times);
                string responseStatus = string.Empty;
                bool isLimit2 = true;
                if (!string.IsNullOrEmpty(responseContent))
                {
                    isLimit2 = false;
                }
                ItemJsonEntity60 entityGood = null;
                try
                {
                    entityGood = JsonConvert.DeserializeObject<ItemJsonEntity60>(responseContent);
                    // A body that parses but has no data object throws here, and the catch below
                    // reports it as throttled.
                    if (entityGood != null && entityGood.data.item == null && responseContent.Contains("FAIL_SYS_USER_VALIDATE"))
                    {
                        isLimit = true;
                        return null;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("反序列化6.0失败，内容:" + responseContent);
                    Log.WriteLog(ex.Message);
                    isLimit = true;
                    return null;
                }
                if (entityGood != null)
                {
                    entity = new ItemTaobaoEntity();
                    // If item is null at this point without the validation code, reading itemId
                    // throws. The outer handler then sets isLimit and returns the entity already
                    // created, with Data still null.
                    entity.Data = new Data()
                    {
                        ItemInfoModel = new ItemInfoModel()
                        {
                            ItemId = entityGood.data.item.itemId,
                            Title = entityGood.data.item.title,
                            CategoryId = DataConvert.ToInt(entityGood.data.item.categoryId)
                        }
                    };
                    #region 获取商品基本属性
                    if (entityGood != null && entityGood.data != null && entityGood.data.props != null)
                    {
                        if (entityGood.data.props.groupProps != null && entityGood.data.props.groupProps.Count > 0)
                        {
                            List<Prop> props = new List<Prop>();
                            // Only the first property group is read. Each name/value pair in its
                            // BaseInfo dictionaries becomes one Prop.
                            if (entityGood.data.props.groupProps[0].BaseInfo != null && entityGood.data.props.groupProps[0].BaseInfo.Count > 0)
                            {
                                foreach (Dictionary<string, string> bases in entityGood.data.props.groupProps[0].BaseInfo)
                                {
                                    foreach (string key in bases.Keys)
                                    {
                                        var propValue = new Prop();
                                        propValue.Name = key;
                                        propValue.Value = bases[key];
                                        props.Add(propValue);
                                    }
                                }
                            }
                            entity.Data.Props = props;
                        }
                    }
                    #endregion
                    #region 获取商品相关图片信息 Images
                    if (entityGood != null && entityGood.data != null && entityGood.data.item != null)
                    {
                        if (entityGood.data.item.images != null)
                        {
                            // The image list is copied as given, and GetPicUrlsByContent strips
                            // schemes and extensions later.
                            List<string> picsPath = new List<string>();
                            foreach (string path in entityGood.data.item.images)
                            {
                                picsPath.Add(path);
                            }
                            entity.Data.ItemInfoModel.picsPath = picsPath;
                        }
                    }

                    if (entityGood != null && entityGood.data != null && entityGood.data.item != null)
                    {
                        entity.Data.DescInfo = new DescInfo();
                        // Both description URLs are built from the key on the configured
                        // mobile-detail host, not taken from the response; GetPicUrlsByContent
                        // fetches them.
                        entity.Data.DescInfo.PcDescUrl = (AppConfig.GetConfig("AppConfig", "Domain", "TaobaoMobileDetail") ?? "http://hws.m.taobao.com") + "/cache/wdesc/5.0?id=" + onlineKey;
                        entity.Data.DescInfo.H5DescUrl = (AppConfig.GetConfig("AppConfig", "Domain", "TaobaoMobileDetail") ?? "http://hws.m.taobao.com") + "/cache/mdesc/5.0?id=" + onlineKey;
                    }
                    #endregion
                    #region sku属性
                    // SkuModel is always set, even when empty, so GetPicUrlsByContent simply finds
                    // no SKU pictures.
                    entity.Data.SkuModel = new SkuModel();
                    entity.Data.SkuModel.SkuProps = new List<SkuPropMobile>();
                    if (entityGood != null && entityGood.data != null && entityGood.data.item != null && entityGood.data.skuBase != null && entityGood.data.skuBase.props != null)
                    {
                        foreach (var p in entityGood.data.skuBase.props)
                        {
                            var prop = new SkuPropMobile();
                            prop.PropName = p.name;
                            prop.PropId = p.pid;
                            prop.Values = new List<Value>();
                            foreach (var val in p.values)
                            {
                                var skuValues = new Value()
                                {
                                    Name = val.name,
                                    ValueId = DataConvert.ToInt(val.vid),
                                    ImgUrl = val.image
                                };
                                prop.Values.Add(skuValues);
                            }
                            entity.Data.SkuModel.SkuProps.Add(prop);
                        }
                    }
                    #endregion

                }


                if (!isLimit2)
                {
                    if (entity == null)
                    {
                        isLimit2 = true;
                    }
                    else if (entity.Data == null || entity.Data.ItemInfoModel == null || string.IsNullOrEmpty(entity.Data.ItemInfoModel.Title))
                    {
                        isLimit2 = true;
                    }
                }


            }
            catch (Exception e)
            {
                // Network or mapping failures are reported as throttling, which keeps the
                // serialized retry loops going for this key.
                isLimit = true;
                Log.WriteLog("新版下载淘宝商品信息出现异常", e);
            }

            return entity;
        }




    }
}
