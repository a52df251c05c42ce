/*
 * Gives one entry point per cloud-snatch operation, each with a two-step path. A private FromXS
 * helper calls the shared SOAP proxy, and only if that call throws does the public method build a
 * request object on the same Domain and return its GetResponse result. Success means only that no
 * exception was thrown, so an empty or error-looking string from the proxy is returned as it is.
 * The static constructor sets Domain from a built-in default or the configuration. GetService
 * points the one shared proxy at Domain plus the service path before every call, and methods that
 * send a MAC read it once and pass that value to both paths.
 */
using System;
using Renrafen.ApiClient.com.quarovo.yun;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 云抓取服务
    /// </summary>
    public static class CloudService
    {
        /// <summary>
        /// Base address for both paths: the proxy URL in GetService and every fallback request's
        /// constructor. The getter throws on null or empty, so assigning an empty value makes every
        /// later call fail.
        /// </summary>
        public static string Domain
        {
            get
            {
                if (string.IsNullOrEmpty(_domain))
                {
                    throw new Exception("云抓取服务的域名未赋值");
                }
                
                return _domain;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // Trailing slashes are removed so that appending '/CloudSnatchService.asmx'
                    // never gives a double slash; for example, a domain ending in '/' is stored
                    // without it.
                    _domain = value.TrimEnd('/');
                }
                else
                {
                    // Null and empty both store string.Empty, which the getter then rejects by
                    // throwing.
                    _domain = string.Empty;
                }
            }
        }private static string _domain;
        /// <summary>
        /// One proxy instance is shared by all calls; GetService rewrites its Url before each use,
        /// so the URL it holds is whatever the last call set.
        /// </summary>
        private static CloudSnatchService _service;

        static CloudService()
        {
            // The default is assigned first so that Domain is not empty after type initialisation,
            // even when the configuration has no entry.
            Domain = "http://yun.cloudsnatch.example";
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "CloudService");
            // The configured value replaces the default only when it is non-empty, and it also
            // goes through the setter, which strips trailing slashes.
            if (!string.IsNullOrEmpty(domain)) Domain = domain;

            _service = new CloudSnatchService();
        }

        private static CloudSnatchService GetService()
        {
            return GetService(null);
        }

        /// <summary>
        /// Points the shared proxy at a URL and returns it. With no path the default
        /// '/CloudSnatchService.asmx' endpoint is used; otherwise leading slashes are trimmed from
        /// the path and it is joined with one slash, so Domain D and path '/a/b.asmx' give D +
        /// '/a/b.asmx'. Reading Domain here can throw, and because every caller runs this inside
        /// its try block, that failure also counts as a failed proxy call and leads to the
        /// fallback.
        /// </summary>
        private static CloudSnatchService GetService(string requestPath)
        {
            string theUrl = null;

            if (string.IsNullOrEmpty(requestPath))
            {
                theUrl = Domain + "/CloudSnatchService.asmx";
            }
            else
            {
                theUrl = Domain + "/" + requestPath.TrimStart('/');
            }

            if (!string.IsNullOrEmpty(theUrl))
            {
                _service.Url = theUrl;
            }

            return _service;
        }

        #region 使用xs取消云任务

        /// <summary>
        /// Proxy half of cancelling a task. isSuc becomes true only when the call returns without
        /// throwing. Any exception is logged, and the method then returns an empty string with
        /// isSuc false.
        /// </summary>
        private static string CancelSnatchTaskFromXS(
            string loginSequence,
            string userName,
            string taskId, out bool isSuc)
        {
            string result = string.Empty;
            isSuc = false;

            try
            {
                // The proxy takes userName before loginSequence, the reverse of this method's
                // parameter order, and it wants the task id as an int, converted here with
                // DataConvert.ToInt; the fallback request sends the id string unchanged.
                result = GetService(null).CancelSnatchTask(userName, loginSequence, DataConvert.ToInt(taskId));
                isSuc = true;
            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs取消云任务" + taskId + "失败", exc);
            }

            return result;
        }

        #endregion

        /// <summary>
        /// 取消云任务
        /// 只要打成功的包，就调用新电商提供的接口
        /// </summary>
        public static string CancelSnatchTask(
            string loginSequence,
            string userName,
            string taskId)
        {
            #region 试一下能不能取到取消云任务的方法，如果可以，表示此时跑了一个云任务的包，服务地址已经切到云抓取自己的域名，所以调用新电商地址

            bool excSuc = false;

            // The fallback below runs only when the proxy call threw, not when it returned an
            // empty or error-like string.
            string result_XS = CancelSnatchTaskFromXS(loginSequence, userName, taskId,out excSuc);

            if (excSuc)
            {
                return result_XS;
            }

            #endregion

            // The fallback request is built on the same Domain, outside any try block, so an empty
            // domain throws from here to the caller.
            CancelSnatchTaskRequest request = new CancelSnatchTaskRequest(Domain);

            request.LoginSequence = loginSequence;
            request.UserName = userName;
            request.TaskId = taskId;

            return request.GetResponse();
        }

        #region 使用xs获取是否需要启动云抓取和后台执行任务

        /// <summary>
        /// Same try, log and flag pattern as the cancel helper, applied to the start check.
        /// </summary>
        private static string NeedStartCloudSnatchFromXS(
            string userName,
            string mac, out bool isSuc)
        {
            string result = string.Empty;
            isSuc = false;

            try
            {
                result = GetService(null).NeedStartCloudSnatch(userName, mac);
                isSuc = true;
            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs获取是否需要启动云任务失败", exc);
            }

            return result;
        }

        #endregion

        #region 如果xs获取失败，请求新电商获取是否需要启动云抓取和后台执行任务

        public static string NeedStartCloudSnatch(
            string userName)
        {
            bool isSuc = false;
            // The MAC address is read once and reused by the fallback request, so both attempts
            // report the same machine.
            string mac = MacGetter.GetMacAddress();
            string result_XS = NeedStartCloudSnatchFromXS(userName, mac, out isSuc);
            if (isSuc)
            {
                return result_XS;
            }

            NeedStartCloudSnatchRequest request = new NeedStartCloudSnatchRequest(Domain);
            request.Mac = mac;
            request.UserName = userName;

            return request.GetResponse();
        }


        #endregion

        #region 使用xs上传云抓取结果

        private static string SnatchItemUploadFromXS(
            string loginSequence,
            string userName,
            string mac,
            int itemId,
            string itemOnlineKey,
            int taskId,
            bool isSuc,
            string resultContent,
            bool needRetry, out bool excSuc)
        {
            string result = string.Empty;
            excSuc = false;
            try
            {
                // The proxy's argument order differs from the wrapper's: userName, loginSequence,
                // mac, then taskId before itemId.
                result = GetService(null).SnatchItemUpload(userName, loginSequence, mac,
                                                                                taskId, itemId, itemOnlineKey, isSuc,
                                                                                resultContent, needRetry);
                excSuc = true;

            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs上传云抓取结果失败", exc);
            }
            return result;
        }

        #endregion
        #region 如果xs上传失败，请求新电商上传云抓取结果

        public static string SnatchItemUpload(
            string loginSequence,
            string userName,
            int itemId,
            string itemOnlineKey,
            int taskId,
            bool isSuc,
            string resultContent,
            bool needRetry)
        {
            bool excSuc=false;
            string mac = MacGetter.GetMacAddress();
            string result_XS = SnatchItemUploadFromXS(loginSequence, userName, mac,
                                                                                  itemId, itemOnlineKey, taskId, isSuc,
                                                                                  resultContent, needRetry, out excSuc);
            if (excSuc)
            {
                return result_XS;
            }
            SnatchItemUploadRequest request = new SnatchItemUploadRequest(Domain);
            // Both flags are sent as lowercase text, 'true' or 'false', because bool.ToString
            // gives 'True' or 'False'.
            request.IsSuc = isSuc.ToString().ToLower();
            request.ItemId = itemId.ToString();
            request.ItemOnlineKey = itemOnlineKey;
            request.LoginSequence = loginSequence;
            request.Mac = mac;
            request.NeedRetry = needRetry.ToString().ToLower();
            request.ResultContent = resultContent;
            request.TaskId = taskId.ToString();
            request.UserName = userName;

            return request.GetResponse();
        }

        #endregion

        #region 使用xs提交云抓取任务

        private static string SnatchTaskAcceptNewFromXS(
            string loginSequence,
            string userName,
            string mac,
            string[] itemOnlineKeyArr,
            string shopNick,
            bool isTmall,
            int snatchType,
            int sysId,out bool excSuc)
        {
            string result = string.Empty;
            excSuc = false;
            try
            {
                // The proxy takes sysId ahead of mac, the key array unchanged, and isTmall as 1 or
                // 0, whereas the fallback sends the same flag as 'true' or 'false'.
                result = GetService(null).SnatchTaskAcceptNew(userName, loginSequence, sysId, mac,
                                                                                   itemOnlineKeyArr,
                                                                                   snatchType, shopNick,
                                                                                   isTmall ? 1 : 0);
                excSuc = true;
            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs提交云抓取任务失败", exc);
            }
            return result;
        }

        #endregion

        #region 如果xs提交失败，请求新电商提交云抓取任务
        public static string SnatchTaskAcceptNew(
            string loginSequence,
            string userName,
            string[] itemOnlineKeyArr,
            string shopNick,
            bool isTmall,
            int snatchType,
            int sysId)
        {
            bool excSuc = false;
            string mac = MacGetter.GetMacAddress();
            string result_XS = SnatchTaskAcceptNewFromXS
                (loginSequence, userName, mac, itemOnlineKeyArr, shopNick,
                                                                                   isTmall,
                                                                                   snatchType, sysId, out excSuc);
            if (excSuc)
            {
                return result_XS;
            }

            // The fallback needs the keys as one comma-separated string, and a null or empty array
            // gives an empty string. Empty entries before the first non-empty one are dropped
            // because the join restarts while the result is still empty: ["", "a", "b"] gives
            // "a,b", while later empty entries stay, so ["a", "", "b"] gives "a,,b".
            string itemOnlineKeys = string.Empty;
            if (itemOnlineKeyArr != null && itemOnlineKeyArr.Length > 0)
            {
                for (int i = 0; i < itemOnlineKeyArr.Length; i++)
                {
                    if (string.IsNullOrEmpty(itemOnlineKeys))
                    {
                        itemOnlineKeys = itemOnlineKeyArr[i];
                    }
                    else
                    {
                        itemOnlineKeys += "," + itemOnlineKeyArr[i];
                    }
                }
            }

            SnatchTaskAcceptNewRequest request = new SnatchTaskAcceptNewRequest(Domain);
            request.IsTmall = isTmall.ToString().ToLower();
            request.ItemOnlineKeys = itemOnlineKeys;
            request.LoginSequence = loginSequence;
            request.Mac = mac;
            request.ShopNick = shopNick;
            request.SnatchType = snatchType.ToString();
            request.SysId = sysId.ToString();
            request.UserName = userName;

            return request.GetResponse();
        }

        #endregion

        #region 使用xs下载云抓取结果

        private static string SnatchTaskDownloadFromXS(
            string loginSequence,
            string userName,
            DateTime lastDownloadTime,
            int taskId, out bool excSuc)
        {
            string result = string.Empty;
            excSuc = false;
            try
            {
                // The proxy receives lastDownloadTime as a DateTime, while the fallback sends it
                // as text.
                result = GetService(null).SnatchTaskDownload(userName, loginSequence, taskId,
                                                                                  lastDownloadTime);
                excSuc = true;
            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs下载云抓取结果失败", exc);
            }
            return result;
        }

        #endregion
        #region 如果xs下载失败，请求新电商下载云抓取结果

        public static string SnatchTaskDownload(
            string loginSequence, 
            string userName, 
            DateTime lastDownloadTime, 
            int taskId)
        {
            bool excSuc=false;
            string mac = MacGetter.GetMacAddress();
            string result_XS = SnatchTaskDownloadFromXS(
                loginSequence,
                userName,lastDownloadTime,
                                                                                  taskId, out excSuc);
            if (excSuc)
            {
                return result_XS;
            }
            SnatchTaskDownloadRequest request = new SnatchTaskDownloadRequest(Domain);
            // The format uses a 24-hour clock with no fractional seconds or offset, so
            // 14:05:09.750 is sent ending in '14:05:09'.
            request.LastDownloadTime = lastDownloadTime.ToString("yyyy-MM-dd HH:mm:ss");
            request.LoginSequence = loginSequence;
            request.TaskId = taskId.ToString();
            request.UserName = userName;
            
            return request.GetResponse();
        }

        #endregion

        #region 使用xs获取云抓取结果

        private static string WaitSnatchItemGetNewFromXS(
            string loginSequence,
            string userName,
            string mac, out bool excSuc)
        {
            string result = string.Empty;
            excSuc = false;
            try
            {
                // As in the other helpers, only an exception marks failure; an empty result still
                // counts as success.
                result = GetService(null).WaitSnatchItemGetNew(userName, loginSequence, mac);
                excSuc = true;
            }
            catch (Exception exc)
            {
                Log.WriteLog("使用xs获取待下载云抓取任务失败", exc);
            }
            
            return result;
        }

        #endregion

        #region 如果xs获取失败，请求新电商获取云抓取结果

        public static string WaitSnatchItemGetNew(
            string loginSequence,
            string userName)
        {
            bool excSuc=false;
            string mac = MacGetter.GetMacAddress();
            string result_XS = WaitSnatchItemGetNewFromXS(loginSequence, userName, mac, out excSuc);
            if (excSuc)
            {
                return result_XS;
            }

            WaitSnatchItemGetNewRequest request = new WaitSnatchItemGetNewRequest(Domain);
            request.LoginSequence = loginSequence;
            request.Mac = mac;
            request.UserName = userName;

            return request.GetResponse();
        }
        #endregion






    }
}
