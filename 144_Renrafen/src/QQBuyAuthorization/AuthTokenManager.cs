/*
 * Supplies an authorization token for each QQ-buy shop. It tries the in-memory cache first, then
 * the shop's stored encrypted auth code after checking it against the cooperator base-info API,
 * and otherwise runs an interactive login. That login is coordinated through one shared pending
 * request: RequestLogin registers it and blocks in WaitForLogin, a 200 ms UI-thread timer picks it
 * up and opens the login page in a browser engine, and the engine's finish handler shows a token
 * dialog, stores the token and clears the waiting flag. A token obtained this way is cached,
 * encrypted back onto the shop, saved locally and remotely, and handed to the shop sort sync and
 * ShopCache.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Controls;
using System.Threading;
using Renrafen.ToolBox.Business.Service.ToolServer.QQ;
using Renrafen.ToolBox.Business.Service.ToolServer.MGJ;
using QQBuySdk.Response;
using QQBuySdk.Request;
using QQBuySdk;
using ShopCacheApp;
using Renrafen.ApiClient.Service;

namespace QQBuyAuthorization
{
    /// <summary>
    /// All state is static and shared across threads: the blocked caller, the UI-thread timer and
    /// the engine callback all read and change currentRequest.
    /// </summary>
    internal static class AuthTokenManager
    {
        /// <summary>
        /// 内部类
        /// </summary>
        private class TokenRequest
        {
            /// <summary>
            /// Shop this login is for; its Id is what WaitForLogin and CompleteRequest match
            /// against.
            /// </summary>
            private Sys_shop shop;
            #region GetShop
            public Sys_shop GetShop() { return shop; }
            public void SetShop(Sys_shop value) { shop = value; }
            #endregion

            /// <summary>
            /// 是否正在等待登录结果
            /// </summary>
            private bool waiting;

            /// <summary>
            /// Cleared by CompleteRequest or by a failed page open in the timer tick; WaitForLogin
            /// polls it once a second.
            /// </summary>
            public bool IsWaiting() { return waiting; }
            public void SetWaiting(bool value) { waiting = value; }

            /// <summary>
            /// Set true by the timer tick as soon as it takes the request, so the login page is
            /// opened at most once per request while the timer keeps ticking.
            /// </summary>
            private bool completed;
            public bool IsCompleted() { return completed; }
            public void SetCompleted(bool value) { completed = value; }

            /// <summary>
            /// Null or empty means the login succeeded; any other text is appended to the exception
            /// WaitForLogin throws.
            /// </summary>
            private string error;
            public string Error { get => error; set => error = value; }
        }
        /// <summary>
        /// Makes StartLoginTimer run once, so repeated GetAuthToken calls share one timer.
        /// </summary>
        private static bool timerStarted = false;
        /// <summary>
        /// 用于缓存授权令牌
        /// </summary>
        private static Dictionary<int, string> tokenCache = null;
        private static System.Windows.Forms.Timer loginTimer = null;
        private static DateTime startTime;
        /// <summary>
        /// The single in-flight login, or null when none; a caller for another shop waits on it and
        /// then retries.
        /// </summary>
        private static TokenRequest currentRequest = null;
        /// <summary>
        /// 静态化类
        /// </summary>
        static AuthTokenManager()
        {
            tokenCache = new Dictionary<int, string>();
            startTime = DateTime.Now;
        }

        /// <summary>
        /// Runs the remote validation of stored auth codes one caller at a time.
        /// </summary>
        private static object checkLock = new object();
        /// <summary>
        /// 获取授权令牌
        /// </summary>
        /// <returns></returns>
        internal static string GetAuthToken(Sys_shop shop)
        {
            // Any shop type other than QQ-buy throws before the cache is consulted.
            if (shop.Sysid != (int)ShopTypeEnum.QQ_BUY)
            {
                throw new Exception(Resources2.StringTable.GetText2(54664));
            }
            int shopId = shop.Id;

            // Cached tokens are returned without revalidation; this class never removes entries.
            if (tokenCache.ContainsKey(shopId))
            {
                return tokenCache[shopId];
            }
            #region 自动登录

            string authCode = shop.Authcode;
            if (!string.IsNullOrEmpty(authCode))
            {
                // The stored code is encrypted; an empty decrypt result skips validation and falls
                // through to interactive login.
                authCode = RijndaelCrypt.DecryptTo(authCode);//解密
                if (!string.IsNullOrEmpty(authCode))
                {
                    #region 判断是否可用

                    bool isValid = true;
                    lock (checkLock)
                    {
                        try
                        {
                            // The shop's Username is converted to the numeric cooperator id the
                            // API call is made for.
                            long cooperatorId = DataConvert.ToLong(shop.Username);
                            GetCooperatorBaseInfoRequest request = new GetCooperatorBaseInfoRequest();
                            request.CooperatorId = cooperatorId;
                            OpenApiOauth oauth = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth();
                            GetCooperatorBaseInfoResponse response = oauth.Execute<GetCooperatorBaseInfoResponse>(request, cooperatorId, authCode);
                            // A null response, an error response or any exception marks the stored
                            // code invalid, which leads to interactive login rather than an error.
                            if (null == response || response.IsError) { isValid = false; }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex);
                            isValid = false;
                        }

                        if (isValid)
                        {
                            // A valid code is cached and the shop is handed to the sort sync and
                            // to ShopCache, whose timer then rechecks the token periodically.
                            tokenCache[shopId] = authCode;
                            App.ShopSort.ShopSortSync.GetInstance().SyncShop(shop);
                            ShopCache.GetInstance().CacheShop(shop);
                            return authCode;
                        }
                    }

                    #endregion
                }
            }

            #endregion

            // The timer must exist before RequestLogin blocks, because it is what opens the login
            // page for the pending request.
            StartLoginTimerOnUiThread();

            // Returns the cached token after login, or an empty string if none was cached;
            // timeouts and login errors throw from WaitForLogin instead.
            return RequestLogin(shop);
        }

        /// <summary>
        /// Progress-bar entry point: takes the shop id from the first argument, else from the
        /// pending request, else passes 0, which WaitForLogin treats as nothing to wait for.
        /// </summary>
        private static object WaitForLoginTask(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                WaitForLogin(DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (null != currentRequest && currentRequest.GetShop().Id > 0)
                {
                    WaitForLogin(currentRequest.GetShop().Id);
                }
                else
                {
                    WaitForLogin(0);
                }
            }

            return null;
        }

        /// <summary>
        /// Blocks the calling thread, polling once a second for up to 240 polls, about four
        /// minutes, until the request stops waiting. It then clears currentRequest and turns a
        /// timeout or a recorded error into an exception. Because the loop reads a local copy,
        /// clearing currentRequest elsewhere does not end it.
        /// </summary>
        private static void WaitForLogin(int shopId)
        {
            if (shopId <= 0) { return; }
            TokenRequest request = currentRequest;
            if (null == request) { return; }

            int seconds = 0;
            while (seconds < 240 && request.IsWaiting())
            {
                seconds++;
                Thread.Sleep(1000);
            }
            // Only the caller whose shop the request was for raises a timeout or error; a caller
            // that waited on another shop's login just clears it, and RequestLogin then retries
            // for its own shop.
            if (shopId == request.GetShop().Id)
            {
                // Example: if waiting is still true after the 240th one-second sleep, seconds is
                // 240 and a timeout is thrown; if it cleared after 10 sleeps, seconds is 10 and
                // the error check runs.
                if (seconds >= 240)
                {
                    currentRequest = null;
                    throw new Exception(Resources2.StringTable.GetText2(54700));
                }
                else if (!string.IsNullOrEmpty(request.Error))
                {
                    string error = request.Error;
                    currentRequest = null;
                    throw new Exception(Resources2.StringTable.GetText2(54724) + error);
                }
                else
                {
                    currentRequest = null;
                }
            }
            else
            {
                currentRequest = null;
            }
        }

        /// <summary>
        /// Registers a request for this shop if none is pending; otherwise notes the id of the shop
        /// already logging in, so this call first waits out that login and then starts over.
        /// </summary>
        private static string RequestLogin(Sys_shop shop)
        {
            int pendingShopId = 0;
            if (null == currentRequest)
            {
                TokenRequest request = new TokenRequest();
                request.SetShop(shop);
                request.SetCompleted(false);
                request.Error = string.Empty;
                request.SetWaiting(true);
                currentRequest = request;
            }
            else if (null != currentRequest.GetShop())
            {
                pendingShopId = currentRequest.GetShop().Id;
            }

            #region 显示登录

            // On the UI thread the wait runs behind a progress-bar dialog with the shop id as its
            // argument; from a worker thread it blocks directly.
            if (!Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                string caption = Resources2.StringTable.GetText2(54750);
                ExcuteDelegate task = WaitForLoginTask;
                object[] args = new object[1];
                args[0] = shop.Id;
                ExcuteUseProgessBar.Excute(caption, task, args);
            }
            else
            {
                WaitForLogin(shop.Id);
            }

            #endregion

            // Example: shop 5 calls while shop 3 is pending, so pendingShopId is 3. Once shop 3's
            // wait clears currentRequest, the recursive call finds nothing pending, registers shop
            // 5 and waits again.
            if (pendingShopId > 0 && shop.Id != pendingShopId)
            {
                return RequestLogin(shop);
            }

            if (tokenCache.ContainsKey(shop.Id))
            {
                return tokenCache[shop.Id];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Local shop store that receives the new encrypted auth code after a successful login.
        /// </summary>
        private static App.ShopDao.IShopBaseDataDao shopDao = ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();

        /// <summary>
        /// Takes the URL of the first top-level check-shop step for the shop's platform, adds the
        /// app key parameter and starts gathering in a new browser. The engine's finish event later
        /// drives OnGatherFinished. A missing step or URL throws, and the timer tick records that
        /// as the request's error.
        /// </summary>
        private static void OpenLoginPage(Sys_shop shop)
        {
            GatherEngine engine = new GatherEngine(BaseOperaterFactory.GatherFactory.GetBaseOperater(shop.Sysid));
            engine.ExcFinish += new ExcFinishEventHandler(OnGatherFinished);
            DataOpeType opeType = DataOpeTypeGetter.GetFirstDataOpeType(ContentTypeEnum.SHOP, OpeTypeEnum.CHECK_SHOP);
            IList<BaseStep> steps = engine.GetStepOfTopLevel(ContentTypeEnum.SHOP, opeType);
            string url = null;
            if (steps.Count > 0)
            {
                url = steps[0].Url;
                url = UrlUtil.AddParmToUrl(url, Resources2.StringTable.GetText2(54798), App.Credentials.OpenApiCredentials.GetAppKey());
            }
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception(Resources2.StringTable.GetText2(54822));
            }
            MyWebBrowser browser = new MyWebBrowser();
            engine.Gather(browser, shop.Id, ContentTypeEnum.SHOP, opeType, url, false);
        }

        /// <summary>
        /// Updates the request only while it still belongs to this shop, so a late finish from an
        /// earlier engine cannot complete another shop's request.
        /// </summary>
        private static void CompleteRequest(int shopId, string error)
        {
            if (null != currentRequest && null != currentRequest.GetShop()
                && shopId == currentRequest.GetShop().Id)
            {
                currentRequest.Error = error;
                currentRequest.SetWaiting(false);
            }
        }

        /// <summary>
        /// On OK, the token is cached, stored encrypted on the shop, saved locally and through
        /// UserService, and the shop is synced, leaving error null. A cancelled dialog or any
        /// exception sets an error text instead. The finally block always clears the waiting flag
        /// so the blocked caller resumes.
        /// </summary>
        private static void OnGatherFinished(BaseEngine engine, ExcFinishEventArgs e)
        {
            string error = string.Empty;
            string result = string.Empty;
            // Unsubscribed first, so this engine's finish event is handled only once.
            engine.ExcFinish -= new ExcFinishEventHandler(OnGatherFinished);
            try
            {
                // A failed gather still opens the dialog, just with an empty result.
                if (e.IsSuc) { result = e.ExcRs; }
                int shopId = engine.ShopId;
                Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                CheckQQTokenForm form = new CheckQQTokenForm(engine.WB, shop, result);
                DialogResult dialogResult = form.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    tokenCache[shopId] = form.Token;
                    shop.Authcode = RijndaelCrypt.EncryptTo(form.Token);
                    shopDao.InsertOrUpdateShop(shop);
                    UserService.AddOrUpdateUserShop(CurrentLoginUser.Sequence, (int)ShopTypeEnum.QQ_BUY
                        , shop.Username, shop.Name
                        , shop.Appkey, shop.Appsecret, null, shop.Authcode, 0, string.Empty);

                    App.ShopSort.ShopSortSync.GetInstance().SyncShop(shop);
                    ShopCache.GetInstance().CacheShop(shop);

                    error = null;
                }
                else
                {
                    error = Resources2.StringTable.GetText2(54854);
                }
                WebBrowserDisposer.AddWebBrowserNeedDispose(engine.WB);
            }
            catch (Exception ex)
            {
                error = Resources2.StringTable.GetText2(54882);
                Log.WriteLog(error, ex);
            }
            finally
            {
                CompleteRequest(engine.ShopId, error);
            }
        }

        private static void StartLoginTimer()
        {
            if (timerStarted) { return; }

            loginTimer = new System.Windows.Forms.Timer();
            // Polls every 200 ms for a pending request whose login page has not been opened yet.
            loginTimer.Interval = 200;
            loginTimer.Tick += new EventHandler(OnLoginTimerTick);
            loginTimer.Enabled = true;
            timerStarted = true;
        }

        /// <summary>
        /// A WinForms timer ticks on the thread that created it, so when called from a worker the
        /// creation is marshalled to the UI thread through InvokeLabel.
        /// </summary>
        private static void StartLoginTimerOnUiThread()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                UiAction action = new UiAction(StartLoginTimer);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                StartLoginTimer();
            }
        }

        private delegate void UiAction();

        private static void OnLoginTimerTick(object sender, EventArgs e)
        {
            if (null != currentRequest && null != currentRequest.GetShop()
                && currentRequest.IsCompleted() == false)
            {
                // The request is marked as taken before the page opens, so a slow or failing open
                // is not retried on the next tick.
                currentRequest.SetCompleted(true);
                Sys_shop shop = currentRequest.GetShop();
                try
                {
                    OpenLoginPage(shop);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(Resources2.StringTable.GetText2(54770), ex);
                    // A failed open ends the wait at once with the exception text as the error, so
                    // WaitForLogin throws instead of running out the timeout.
                    currentRequest.SetWaiting(false);
                    currentRequest.Error = ex.Message;
                }
            }
        }
    }
}
