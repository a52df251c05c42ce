/*
 * Rewrites image addresses inside stored product descriptions into Weibo short links, on
 * background threads. Start passes the item ids and a username-to-token dictionary to UseShortUrl.
 * UseShortUrl logs in with the first account, loads the products through the DAO, and dispatches
 * one worker thread per product while polling progress. Each worker extracts image addresses and
 * shortens them in batches through the shared client, switching to the next spare account when a
 * call fails, then writes the changed content back. Progress events, completion events and
 * database writes go through InvokeLabel when it requires invoking. The worker counter and account
 * switching share one static lock.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.CommOperate.DbEntity;
using Renrafen.Tool.ComModule.CommOperate.IDao;
using Renrafen.Tool.ComModule.CommOperate.IService;
using Renrafen.Tool.ComModule.CommOperate.ViewEntity;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using NetDimension.Weibo;
using NetDimension.Weibo.Entities.shortUrl;

namespace Renrafen.Tool.ComModule.CommOperate.Service
{
    /// <summary>
    /// 微博缩短服务
    /// </summary>
    public class IsUseShortUrlService : BaseService, IIsUseShortUrlService
    {
        /// <summary>
        /// Bundles the item ids and the account dictionary into the single object that Start hands
        /// to the thread entry point UseShortUrl.
        /// </summary>
        public class ShortUrlViewEntity
        {
            public List<int> ItemIdList { get; set; }

            public IDictionary<string, string> userLoginWeiboInfoList { get; set; }
        }

        /// <summary>
        /// True while a run is active. Stop clears it, and so does GetShortUrlList when the request
        /// limit is reported; either way the dispatch and wait loops in UseShortUrl end early.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Static, so every instance shares it; it guards the worker counter and the switching of
        /// _client and the account fields between accounts.
        /// </summary>
        private static object _lockObj = new object();
        private string _weiboUsername = string.Empty;
        private string _weiboToken = string.Empty;
        /// <summary>
        /// _totalItemCount and _finishItemCount feed FireProgress; workers increment _successCount
        /// atomically, and its value is reported at completion.
        /// </summary>
        private int _totalItemCount;
        private int _finishItemCount;
        private int _successCount;
        /// <summary>
        /// Drives the growing trail of '&gt;' characters in FireProgress.
        /// </summary>
        private int _curCount;
        private int _threadCount;

        /// <summary>
        /// One OAuth object serves every login; each successful login replaces _client, which all
        /// workers share for their Shorten calls.
        /// </summary>
        private OAuth _oAuth;
        private Client _client;
        /// <summary>
        /// Holds the accounts left after UseShortUrl takes the first one; ConvertItemContentPic
        /// removes one entry each time it falls back to another account.
        /// </summary>
        private IDictionary<string, string> _userLoginWeiboInfoList;

        private readonly IPicWaterMarkUcDao _picWaterMarkUcDao;

        public IsUseShortUrlService(
            IPicWaterMarkUcDao picWaterMarkUcDao
            )
        {
            _picWaterMarkUcDao = picWaterMarkUcDao;
            RegisterDao(_picWaterMarkUcDao);

            // Every ClientLoginTopassport call in this class uses the app key, secret and callback
            // given here.
            _oAuth = new OAuth("YOUR_WEIBO_APP_KEY", "YOUR_WEIBO_APP_SECRET", "http://www.callback.example");
        }

        private bool _weiboIsFull;
        /// <summary>
        /// Passed to DownCompleted so the handler can tell a run stopped by the reported request
        /// limit from a normal finish.
        /// </summary>
        private bool WeiboIsFull
        {
            get
            {
                return _weiboIsFull;
            }
            set
            {
                _weiboIsFull = value;
            }
        }

        /// <summary>
        /// Number of running workers. Reads skip the lock, while writes go through IntialThread,
        /// AddThread and RemoveThread under _lockObj.
        /// </summary>
        private int ThreadCount
        {
            get
            {
                return _threadCount;
            }
        }

        private void IntialThread()
        {
            lock (_lockObj)
            {
                _threadCount = 0;
            }
        }

        private void AddThread()
        {
            lock (_lockObj)
            {
                _threadCount++;
            }
        }

        private void RemoveThread()
        {
            lock (_lockObj)
            {
                _threadCount--;
            }
        }

        #region IIsUseShortUrlService 成员

        /// <summary>
        /// Logs in, then test-shortens one sample image address. The result is false when login
        /// fails, when Shorten returns null, or when any entry has Result false or a short URL as
        /// long as the long one. An exception carrying the specific appkey message is logged and
        /// gives false; any other exception leaves the result true.
        /// </summary>
        public bool VerifyUserNameAndToken(string weiboUsername, string weiboToken)
        {
            var isLogin = _oAuth.ClientLoginTopassport(weiboUsername, weiboToken);
            if (isLogin)
            {
                try
                {
                    _client = new Client(_oAuth);
                    var ur = _client.API.ShortUrl.Shorten(new[] { "http://images.example/imgextra/i3/sample/sample-image-0000000000-0000000000.jpg" });
                    if (ur != null)
                    {
                        foreach (var u in ur)
                        {
                            if (!u.Result || u.LongUrl.Length == u.ShortUrl.Length)
                            {
                                isLogin = false;
                            }
                        }
                    }
                    else
                    {
                        isLogin = false;
                    }
                }
                catch(Exception e)
                {
                    if(e.Message == "缺少source参数(appkey)")
                    {
                        Log.WriteLog(e);
                        isLogin = false;
                    }
                    else
                    {
                        isLogin = true;
                    }
                }
            }

            return isLogin;
        }

        public event ProgressWaterChangedEventHandler ProgressChanged;

        private void FireProgressChanged(PhotoBarViewEntity viewEntity)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged.Invoke(viewEntity);
            }
        }

        private delegate void FireProgressChangedDel(PhotoBarViewEntity viewEntity);

        /// <summary>
        /// When InvokeLabel reports InvokeRequired, the event is raised through its Invoke so
        /// handlers run on that control's thread; otherwise it is raised directly.
        /// </summary>
        private void FireProgressChangedThreadSafe(PhotoBarViewEntity viewEntity)
        {
            if (InvokeLabel.InvokeRequired)
            {
                var dele = new FireProgressChangedDel(FireProgressChanged);
                InvokeLabel.Invoke(dele, new object[] { viewEntity });
            }
            else
            {
                FireProgressChanged(viewEntity);
            }
        }

        public event DownCompletedEventHandler DownCompleted;

        private void FireImportCompleted(int successCount, int failureCount)
        {
            if (DownCompleted != null)
            {
                DownCompleted.Invoke(successCount, failureCount, WeiboIsFull);
            }
        }

        private delegate void FireImportCompletedDel(int successCount, int failureCount);

        /// <summary>
        /// Same marshalling as FireProgressChangedThreadSafe, applied to the completion event.
        /// </summary>
        private void FireImportCompletedThreadSafe(int successCount, int failureCount)
        {
            if (InvokeLabel.InvokeRequired)
            {
                var dele = new FireImportCompletedDel(FireImportCompleted);
                InvokeLabel.Invoke(dele, new object[] { successCount, failureCount });
            }
            else
            {
                FireImportCompleted(successCount, failureCount);
            }
        }

        /// <summary>
        /// Only clears the flag: no further workers are dispatched and UseShortUrl stops waiting,
        /// but workers already running finish their item.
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
        /// Returns at once; the work runs on a background thread. The dictionary passed in is the
        /// object from which account entries are later removed.
        /// </summary>
        public void Start(List<int> exportItemList, IDictionary<string, string> userLoginWeiboInfoList)
        {
            // Reset per run so a limit reached in an earlier run is not reported again.
            _weiboIsFull = false;
            var shortUrlViewEntity = new ShortUrlViewEntity();
            shortUrlViewEntity.ItemIdList = exportItemList;
            shortUrlViewEntity.userLoginWeiboInfoList = userLoginWeiboInfoList;
            var th = new Thread(UseShortUrl) { IsBackground = true };
            th.Start(shortUrlViewEntity);
        }

        private void UseShortUrl(object fileObj)
        {
            _inExc = true;
            _successCount = 0;
            int failureCount = 0;
            try
            {
                var shortUrlViewEntity = fileObj as ShortUrlViewEntity;

                var itemIdList = shortUrlViewEntity.ItemIdList;

                // Takes only the first account: it logs in, replaces _client on success, removes
                // the entry and breaks, so the enumeration never moves on after the removal. If
                // login fails, _client keeps its earlier value.
                foreach (var userLoginWeiboInfo in shortUrlViewEntity.userLoginWeiboInfoList)
                {
                    _weiboUsername = userLoginWeiboInfo.Key;
                    _weiboToken = userLoginWeiboInfo.Value;
                    var isLogin = _oAuth.ClientLoginTopassport(_weiboUsername, _weiboToken);
                    if (isLogin)
                    {
                        _client = new Client(_oAuth);
                    }

                    shortUrlViewEntity.userLoginWeiboInfoList.Remove(userLoginWeiboInfo);
                    break;
                }

                // The remaining accounts become the fallbacks that ConvertItemContentPic uses when
                // a Shorten call fails.
                _userLoginWeiboInfoList = shortUrlViewEntity.userLoginWeiboInfoList;

                var userName = CurrentLoginUser.UserName;
                try
                {
                    var proList = new List<DownPicItem>();
                    // With a null or empty id list nothing is loaded, proList stays empty, and
                    // completion reports 0 successes and 0 failures.
                    if (itemIdList != null && itemIdList.Count > 0)
                    {
                        proList = _picWaterMarkUcDao.GetProductList(userName, itemIdList);
                    }

                    if (proList != null)
                    {
                        // Every loaded item starts as a failure; each item a worker finishes
                        // without an error counts as a success.
                        failureCount = proList.Count;
                    }

                    if (proList != null && proList.Count > 0)
                    {
                        IntialThread();
                        _totalItemCount = failureCount;
                        _finishItemCount = 0;
                        // Caps concurrent workers; with 10 products, dispatching the fifth waits,
                        // polling once a second, until ThreadCount drops below 4.
                        var allowThreadCount = 4;

                        for (var i = 0; i < failureCount; i++)
                        {
                            if (!_inExc)
                            {
                                break;
                            }
                            while (ThreadCount >= allowThreadCount)
                            {
                                FireProgress();
                                Thread.Sleep(1000);
                            }
                            // Checked again after the wait, since Stop may have been called while
                            // waiting.
                            if (!_inExc)
                            {
                                break;
                            }

                            try
                            {
                                FireProgress();
                                var th = new Thread(UseShortUrlContentPic) { IsBackground = true };
                                th.Start(proList[i]);
                            }
                            catch (Exception e)
                            {
                                Log.WriteLog(e);
                            }
                        }

                        // A worker calls AddThread only once it runs, so this pause gives the last
                        // started workers time to register before ThreadCount is polled. Without
                        // it the wait below could see zero and report completion early.
                        Thread.Sleep(1000);
                        while (ThreadCount > 0 && _inExc)
                        {
                            FireProgress();
                            Thread.Sleep(500);
                        }
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLog(e);
                }

                _inExc = false;
                // Failures are derived: with 12 products and 9 successful workers the handler
                // receives 9 and 3. Products never dispatched because of Stop count as failures.
                FireImportCompletedThreadSafe(_successCount, failureCount - _successCount);
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                _inExc = false;
                FireImportCompletedThreadSafe(_successCount, failureCount - _successCount);
            }
            finally
            {
                if(InvokeLabel.InvokeRequired)
                {
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Worker for one product. It registers in the counter, converts the description, and
        /// stores it only when image addresses were found. A success is counted even for empty
        /// content. An exception, including one rethrown by GetShortUrlList, skips the success
        /// count, so the product is reported as a failure.
        /// </summary>
        private void UseShortUrlContentPic(object obj)
        {
            AddThread();
            try
            {
                var fileItem = obj as DownPicItem;
                var isUpdate = true;
                if (fileItem != null && !string.IsNullOrEmpty(fileItem.Content))
                {
                    fileItem.Content = ConvertItemContentPic(fileItem.Id, fileItem.Content, ref isUpdate);
                    if (isUpdate)
                    {
                        UpdateContentThreadSafe(fileItem.Id, fileItem.Content);
                    }
                }
                Interlocked.Increment(ref _successCount);
            }
            catch (Exception ex)
            {
                // Wrapped so that a failure while logging cannot escape before the finally block.
                try
                {
                    Log.WriteLog("微博转义描述图片失败", ex);
                }
                catch
                {
                }
            }
            finally
            {
                // Runs on every outcome, so progress advances and the slot under the cap of four
                // is released.
                _finishItemCount++;
                RemoveThread();
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 将描述内容中的图片转化为微博转义短域名的图片地址
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <param name="itemContent">内容</param>
        /// <returns></returns>
        private string ConvertItemContentPic(int itemId, string itemContent, ref bool isUpdate)
        {
            isUpdate = true;
            // Collects the source addresses of every img match of DownloadContentPic._imgPatern,
            // skipping local file addresses and addresses already on the Weibo short-link domain.
            List<string> picList = new List<string>();
            string imgPatern = DownloadContentPic._imgPatern;
            MatchCollection mc = Regex.Matches(itemContent, imgPatern, RegexOptions.IgnoreCase);
            Dictionary<string, string> srcDic = new Dictionary<string, string>();
            if (mc != null && mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    var imgStr = mc[i].Groups[0].Value;
                    srcDic = DownloadContentPic.GetSourceUrlDic(imgStr);
                    foreach(var item in srcDic)
                    {
                        if (item.Key.IndexOf("file:///", StringComparison.OrdinalIgnoreCase) < 0 
                            && item.Key.IndexOf("file:\\\\", StringComparison.OrdinalIgnoreCase) < 0
                            && item.Key.IndexOf("http://t.cn", StringComparison.OrdinalIgnoreCase) < 0)
                            {
                                picList.Add(item.Key);
                            }
                    }
                }
            }

            // Sorts longest first; lengths 40, 72 and 55 are sent in the order 72, 55, 40.
            picList.Sort(new StringLengthComparer());

            int count = 0;
            // Batch buffer of 20 slots, of which only 15 are filled before a call; unused slots
            // stay null. A fresh buffer follows each full batch.
            string[] longUrlStrs = new string[20];

            if (picList.Count == 0)
            {
                // No addresses means nothing to store, so the caller skips the database write.
                isUpdate = false;
            }
            Dictionary<string, string> dicLongUrlAndShortUrl = new Dictionary<string, string>();
            var isGetValue = false;
            for (int j = 0; j < picList.Count; j++)
            {
                var picUrl = picList[j];
                longUrlStrs[count] = picUrl;
                count++;
                // A batch is sent when it reaches 15 addresses or at the last address, so 32
                // addresses give calls of 15, 15 and 2. When the count is a multiple of 15, the
                // last address completes a full batch and the else branch never sends an empty
                // one.
                if (count == 15)
                {
                    //获取转义域名
                    for (int k = 0; k <= _userLoginWeiboInfoList.Count; k++)
                    {
                        // Each failed call logs in with the next spare account and removes it; k--
                        // holds k steady while Count shrinks. With 2 spares there are at most 3
                        // attempts: the current client, then each spare once. The last attempt
                        // either throws from GetShortUrlList or ends the loop.
                        isGetValue = GetShortUrlList(longUrlStrs, dicLongUrlAndShortUrl);
                        if (isGetValue)
                        {
                            break;
                        }
                        // Several workers may fail at the same time; the lock stops them from
                        // switching over the same entry together.
                        lock (_lockObj)
                        {
                            foreach (var userLoginWeiboInfo in _userLoginWeiboInfoList)
                            {
                                _weiboUsername = userLoginWeiboInfo.Key;
                                _weiboToken = userLoginWeiboInfo.Value;
                                var isLogin = _oAuth.ClientLoginTopassport(_weiboUsername, _weiboToken);
                                if (isLogin)
                                {
                                    _client = new Client(_oAuth);
                                }

                                _userLoginWeiboInfoList.Remove(userLoginWeiboInfo);
                                k--;
                                break;
                            }
                        }
                    }
                    count = 0;
                    longUrlStrs = new string[20];
                }
                else if (j == picList.Count - 1)
                {
                    //获取转义域名
                    for (int k = 0; k <= _userLoginWeiboInfoList.Count; k++)
                    {
                        // Same retry-and-switch loop, applied to the final partial batch.
                        isGetValue = GetShortUrlList(longUrlStrs, dicLongUrlAndShortUrl);
                        if (isGetValue)
                        {
                            break;
                        }
                        lock (_lockObj)
                        {
                            foreach (var userLoginWeiboInfo in _userLoginWeiboInfoList)
                            {
                                _weiboUsername = userLoginWeiboInfo.Key;
                                _weiboToken = userLoginWeiboInfo.Value;
                                var isLogin = _oAuth.ClientLoginTopassport(_weiboUsername, _weiboToken);
                                if (isLogin)
                                {
                                    _client = new Client(_oAuth);
                                }

                                _userLoginWeiboInfoList.Remove(userLoginWeiboInfo);
                                k--;
                                break;
                            }
                        }
                    }
                }
            }

            // Replaces each long address in the text with its short form, skipping pairs with an
            // empty side. Addresses the API did not return stay unchanged.
            foreach (var item in dicLongUrlAndShortUrl)
            {
                if (!string.IsNullOrEmpty(item.Key) && !string.IsNullOrEmpty(item.Value))
                {
                    itemContent = itemContent.Replace(item.Key, item.Value);
                }
            }

            return itemContent;
        }

        /// <summary>
        /// Orders strings by descending length: Compare("ab", "abcd") returns 2, which places the
        /// longer string first.
        /// </summary>
        public class StringLengthComparer : IComparer<String>
        {
            public int Compare(string a, string b)
            {
                return b.Length - a.Length;
            }
        }

        /// <summary>
        /// Returns true once Shorten completes and stores each returned long-to-short pair; a
        /// repeated long address keeps the last pair. Returns false on error while spare accounts
        /// remain, or when the error is the specific closed-connection message, so the caller
        /// switches accounts or gives up.
        /// </summary>
        private bool GetShortUrlList(string[] longUrlStrs, Dictionary<string, string> dicLongUrlAndShortUrl)
        {
            IEnumerable<Url> urlList = null;
            try
            {
                if(longUrlStrs != null && longUrlStrs.Length > 0)
                {
                    urlList = _client.API.ShortUrl.Shorten(longUrlStrs);
                    if (urlList != null)
                    {
                        foreach (var item in urlList)
                        {
                            if (!string.IsNullOrEmpty(item.ShortUrl) && !string.IsNullOrEmpty(item.LongUrl))
                            {
                                dicLongUrlAndShortUrl[item.LongUrl] = item.ShortUrl;
                            }
                        }
                    }
                }
                return true;
            }
            catch(Exception ex)
            {
                // With no spare account left, any other error is logged and rethrown. If it
                // carries the request-limit text, the run is also stopped and flagged as full.
                if (_userLoginWeiboInfoList.Count <= 0 && ex.Message != "基础连接已经关闭: 连接被意外关闭。")
                {
                    if (ex.Message.IndexOf("用户请求超过上限", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        _weiboIsFull = true;
                        _inExc = false;
                    }
                    Log.WriteLog(ex);
                    throw ex;
                }
                    
                return false;
            }
        }

        private delegate void UpdateContentFactDel(int itemId, string content);

        private void UpdateContentFact(int itemId, string content)
        {
            _picWaterMarkUcDao.UpdatePhotoContent(itemId, content);
        }

        private void UpdateContentThreadSafe(int itemId, string content)
        {
            // Writes are marshalled to InvokeLabel's thread when invoking is required, and the
            // worker waits until the write completes.
            if (InvokeLabel.InvokeRequired)
            {
                var dele = new UpdateContentFactDel(UpdateContentFact);
                InvokeLabel.Invoke(dele, new object[] { itemId, content });
            }
            else
            {
                UpdateContentFact(itemId, content);
            }
        }

        private void FireProgress()
        {
            // _curCount climbs from 1 to 15 and then resets to 0, so the arrow trail grows by one
            // per call and restarts after fifteen arrows.
            if (_curCount >= 15)
            {
                _curCount = 0;
            }
            else
            {
                _curCount++;
            }

            var temp = string.Empty;
            for (var i = 0; i < _curCount; i++)
            {
                temp += ">";
            }

            var tMax = _totalItemCount;
            var tCur = _finishItemCount;

            // Keeps the maximum at least 1 and caps the current value. For example, 0 loaded items
            // show as 0 of 1.
            if (tMax <= 0)
            {
                tMax = 1;
            }

            if (tCur > tMax)
            {
                tCur = tMax;
            }

            var viewEntity = new PhotoBarViewEntity();
            viewEntity.TaskInfo = "正在转义商品描述图片，请稍候" + temp;
            viewEntity.MaxValue = tMax;
            viewEntity.CurValue = tCur;
            // Here failureCount means items not yet finished, not items that failed.
            var failureCount = viewEntity.MaxValue - viewEntity.CurValue;
            viewEntity.ProgressInfo = string.Format("共{0}条商品，已转义{1}条商品的描述图片，还有{2}条商品的描述图片未完成转义", viewEntity.MaxValue, viewEntity.CurValue, failureCount);
            FireProgressChangedThreadSafe(viewEntity);
        }
        #endregion
    }
}
