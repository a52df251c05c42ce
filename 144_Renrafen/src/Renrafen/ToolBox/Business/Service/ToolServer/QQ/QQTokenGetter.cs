/*
 * Obtains and caches each shop's authorization code, trying a stored encrypted code first and
 * otherwise running a browser-driven gather flow and asking the user to confirm the result.
 * GetQQToken is the entry point: on a cache miss with no working stored code, it starts a
 * UI-thread timer and registers a single pending request in _currentGetToken. The timer tick
 * launches the gather engine, whose finish handler shows a confirmation dialog, saves the code and
 * marks the request done. Meanwhile the caller polls that request once a second for up to 240
 * seconds, then reads the result from the in-memory cache. Only one request is held at a time;
 * callers for another shop wait for it to end and then register their own.
 */
using System;
using System.Collections.Generic;

using Renrafen.ToolBox.Engine;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.QQ;

namespace Renrafen.ToolBox.Business.Service.ToolServer.QQ {
    internal static class QQTokenGetter {
        private delegate void InitialDelegate();

        /// <summary>
        /// Set once by Initial, so the timer is created only once.
        /// </summary>
        private static bool _isInitialed = false;       // 是否已经初始化
        /// <summary>
        /// Maps shop Id to the plaintext (decrypted) authorization code; the shop record and the
        /// server hold only the encrypted form.
        /// </summary>
        private static Dictionary<int, string> _dicQQToken = null;
        private static Timer _timer = null;             // 定时器

        private static DateTime _lastResreshTime;       // 上次刷新时间
        /// <summary>
        /// The single pending or running authorization request, null when there is none. GetToken
        /// sets it, timer_Tick starts it, SetGetAuthCodeRs records its result and
        /// WaitAuthCodeGetFinish clears it.
        /// </summary>
        private static CurrentGetToken _currentGetToken = null;
        private static IShopDataDao _shopDataDao = null;
        /// <summary>
        /// Serializes the test of stored codes in GetQQToken.
        /// </summary>
        private static Object _lockObj = new object();


        // 静态构造函数
        static QQTokenGetter() {
            _dicQQToken = new Dictionary<int, string>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;

            _currentGetToken = null;
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }
        // 初始化
        private static void Initial() {
            // 如果还没初始化都定时器，则初始化定时器
            if (_isInitialed) return;

            // 启动定时器
            _timer = new Timer();
            // Every 200 ms the tick looks for a request that has not been started yet.
            _timer.Interval = 200;
            _timer.Tick += new EventHandler(timer_Tick);
            _timer.Enabled = true;

            _isInitialed = true;
        }
        // 初始化（安全线程）
        private static void InitialSafe() {
            // A Windows Forms timer raises Tick on the thread that created it, so callers off the
            // UI thread marshal Initial through InvokeLabel.
            if (InvokeLabel.InvokeRequired) {
                InitialDelegate paraDelegate = new InitialDelegate(Initial);
                InvokeLabel.Invoke(paraDelegate);
            }
            else {
                Initial();
            }
        }

        
        // 提供外部调用接口
        internal static string GetQQToken(Sys_shop shop) {
            // Shops whose Sysid is not 8 are rejected before any cache lookup.
            if (shop.Sysid != 8) {
                throw new Exception("必须是QQ网购店，才能使用本接口");
            }

            // 如果缓存里有，则从缓存获取
            int shopId = shop.Id;
            // A cache hit is returned without any network check.
            if (_dicQQToken.ContainsKey(shopId)) {
                return _dicQQToken[shopId];
            }


            // 如果该网店已经授权过的话，则先直接用数据库中保存的授权码来测试
            string authCode = shop.Authcode;
            if (!string.IsNullOrEmpty(authCode)) {
                // The stored code is encrypted; if decryption yields an empty string the test is
                // skipped and interactive authorization follows.
                authCode = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(authCode);
                if (!string.IsNullOrEmpty(authCode)) {
                    lock (_lockObj) {
                        bool isSuccessful = true;
                        try {
                            // 测试看看能否取得QQ网店基础资料
                            long cooperatorId = CommonUtil.DataConvert.ToLong(shop.Username);
                            // A read of the cooperator's base info proves the code still works;
                            // the shop's Username is converted and used as the cooperator Id.
                            QQBuySdk.Request.GetCooperatorBaseInfoRequest request = new QQBuySdk.Request.GetCooperatorBaseInfoRequest();
                            request.CooperatorId = cooperatorId;
                            QQBuySdk.OpenApiOauth openApiOauth = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth();
                            var response = openApiOauth.Execute<QQBuySdk.Response.GetCooperatorBaseInfoResponse>(request, cooperatorId, authCode);
                            if (response == null || response.IsError) {
                                // 获取失败
                                isSuccessful = false;
                            }
                        }
                        catch (Exception ex) {
                            // Any failure, such as a bad Username or a network error, is logged
                            // and treated as an invalid code.
                            Renrafen.CommonUtil.Log.WriteLog(ex);
                            // 取值失败
                            isSuccessful = false;
                        }

                        // 如果授权成功
                        if (isSuccessful) {
                            // 加入到缓存中
                            _dicQQToken[shopId] = authCode;

                            // 下载分类及运费模版
                            QQBaseDataService.Singleton().DownloadBaseData(shop);

                            // 加入到刷新服务
                            QQRereshService.Singleton().AddShopToRefresh(shop);

                            // 返回认证码
                            return authCode;
                        }
                    }
                }
            }



            // 初始化
            InitialSafe();
            // Reached when there is no stored code, it decrypts to empty, or the test call failed.
            return GetToken(shop);
        }

        // 等待认证码取得结束
        private static object WaitAuthCodeGetFinish(params object[] parms) {

            // 如果指定了网店ID
            if (parms != null && parms.Length > 0) {
                // Adapter for ExcuteUseProgessBar.Excute: the first parameter is the shop Id. With
                // none, it falls back to the current request's shop, and 0 makes the wait return
                // at once.
                WaitAuthCodeGetFinish(CommonUtil.DataConvert.ToInt(parms[0]));
            }
            else {
                if (_currentGetToken != null && _currentGetToken.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetToken.Shop.Id);
                }
                else {
                    WaitAuthCodeGetFinish(0);
                }
            }
            return null;
        }

        // 等待认证码取得结束
        private static void WaitAuthCodeGetFinish(int shopId) {
            if (shopId <= 0) return;

            // 最大等待时间（秒）
            int maxWaitTime = 240;      // 4分钟
            int waitTime = 0;
            // The request is captured once, so each CompareExchange below clears only this request
            // and never a newer one created meanwhile.
            CurrentGetToken current = _currentGetToken;
            if (current == null) return;

            // Polls InExc once a second; maxWaitTime counts these one-second steps, so 240 gives
            // about four minutes.
            while (waitTime < maxWaitTime && current.InExc)
            {
                waitTime++;
                System.Threading.Thread.Sleep(1000);
            }

            // Only a caller waiting on its own shop gets a timeout or error as an exception. A
            // caller that waited on another shop's request just clears it and returns, so that
            // GetToken can start its own.
            if (current.Shop != null && shopId == current.Shop.Id) {
                // 如果等待超时
                if (!(waitTime < maxWaitTime)) {
                    // Clearing before throwing lets the next call register a fresh request.
                    System.Threading.Interlocked.CompareExchange(ref _currentGetToken, null, current);
                    throw new Exception("QQ网购接口授权超时");
                }

                // 如果有异常
                if (!string.IsNullOrEmpty(current.Error)) {
                    string error = current.Error;
                    System.Threading.Interlocked.CompareExchange(ref _currentGetToken, null, current);
                    throw new Exception("QQ网购接口授权失败，" + error);
                }

                // Success: the request is cleared and GetToken reads the code from the cache.
                System.Threading.Interlocked.CompareExchange(ref _currentGetToken, null, current);
            }
            else {
                System.Threading.Interlocked.CompareExchange(ref _currentGetToken, null, current);
            }
        }

        // 获取QQ网购的登录Token
        private static string GetToken(Sys_shop shop) {
            // A new request is registered only when none exists; otherwise the existing request's
            // shop Id is kept, so this call first waits for that request.
            int oldShopId = 0;
            if (_currentGetToken == null) {
                _currentGetToken = new CurrentGetToken(){
                    Shop = shop,
                    HasSart = false,
                    Error = string.Empty,
                    InExc = true
                };
            }
            else if (_currentGetToken.Shop != null) {
                oldShopId = _currentGetToken.Shop.Id;
            }

            // 如果在主线程
            if (!InvokeLabel.InvokeRequired) {
                // 弹出进度对话框
                ExcuteUseProgessBar.Excute("QQ网购接口授权", WaitAuthCodeGetFinish, shop.Id);
            }
            // 如果不在主线程
            else {
                // 等待认证码取得结束
                WaitAuthCodeGetFinish(shop.Id);
            }

            // 如果有等待的
            if (oldShopId > 0 && shop.Id != oldShopId) {
                // Example: shop 5 is requested while shop 3 is in progress. oldShopId is 3, the
                // wait ends when shop 3's request finishes and is cleared, and this recursion then
                // registers shop 5 as a new request.
                return GetToken(shop);
            }
            else {
                // 如果已经授权了
                if (_dicQQToken.ContainsKey(shop.Id))
                {
                    return _dicQQToken[shop.Id];
                }
                else {
                    // Reached when the request ended without putting a code for this shop in the
                    // cache.
                    return String.Empty;
                }
            }
        }

        // 一个用于记录当前获取Token的结构
        class CurrentGetToken {
            /// <summary>
            /// InExc is true while the request runs and is set false when a result or start failure
            /// is recorded. HasSart marks that timer_Tick has launched it, and a non-empty Error
            /// means failure.
            /// </summary>
            Sys_shop shop = null;
            bool inExc = false;
            bool hasSart = false;
            string error = null;

            public Sys_shop Shop {
                get { return shop; }
                set { shop = value; }
            }

            public bool InExc {
                get { return inExc; }
                set { inExc = value; }
            }

            public bool HasSart {
                get { return hasSart; }
                set { hasSart = value; }
            }
            public string Error {
                get { return error; }
                set { error = value; }
            }
        }

        // 定时器触发
        private static void timer_Tick(object sender, EventArgs e) {
            // 如果有待启动的授权任务
            if (_currentGetToken != null && _currentGetToken.Shop != null && !_currentGetToken.HasSart) {
                // Marked as started before launching, so later ticks do not start a second engine
                // for the same request.
                _currentGetToken.HasSart = true;

                // 启动自动登录
                Sys_shop shop = _currentGetToken.Shop;
                try {
                    string userName = shop.Username;
                    GetTokenUseEngine(shop);
                }
                catch (Exception ex) {
                    // A start failure ends the request with the exception message as its Error, so
                    // the waiting caller stops and throws it.
                    Renrafen.CommonUtil.Log.WriteLog("启动QQ网购接口授权失败", ex);
                    _currentGetToken.InExc = false;
                    _currentGetToken.Error = ex.Message;
                }

            }
        }



        // 使用引擎进行授权登录
        private static void GetTokenUseEngine(Sys_shop shop) {

            // The engine's operator is chosen by the shop's Sysid, and its finish event is handled
            // by engine_ExcFinish.
            GatherEngine engine = new GatherEngine(BaseOperaterFactory.GatherFactory.GetBaseOperater(shop.Sysid));
            engine.ExcFinish += new ExcFinishEventHandler(engine_ExcFinish);

            // 取得获取授权码的流程
            DataOpeType opeType = DataOpeTypeGetter.GetFirstDataOpeType(ContentTypeEnum.QQBuyAuthCode, OpeTypeEnum.Download);
            IList<BaseStep> steps = engine.GetStepOfTopLevel(ContentTypeEnum.QQBuyAuthCode, opeType);
            string authCodeGatherUrl = null;
            // The URL comes from the first top-level step of the auth-code download flow, with
            // appOAuthID added as a query parameter.
            if (steps.Count > 0) {
                // 在采集授权码的地址上加入参数
                authCodeGatherUrl = steps[0].Url;
                authCodeGatherUrl = CommonUtil.UrlUtil.AddParmToUrl(authCodeGatherUrl, "appOAuthID", QQAppInfo.AppOAuthID);
            }
            if (string.IsNullOrEmpty(authCodeGatherUrl)) {
                // Thrown into timer_Tick, which records it as the request's error.
                throw new Exception("未配置QQ网购授权码获取流程");
            }

            // 创建一个WebBrowser进行采集
            MyWebBrowser _wb = new MyWebBrowser();
            // The result comes back through ExcFinish to engine_ExcFinish.
            engine.Gather(_wb, shop.Id, ContentTypeEnum.QQBuyAuthCode, opeType, authCodeGatherUrl, false);
        }






        // 设置取授权码的结果
        private static void SetGetAuthCodeRs(int shopId, string error) {
            // A result for a shop other than the current request's shop is ignored. Setting InExc
            // to false is what releases WaitAuthCodeGetFinish.
            if (_currentGetToken != null && _currentGetToken.Shop != null && shopId == _currentGetToken.Shop.Id) {
                _currentGetToken.Error = error;
                _currentGetToken.InExc = false;
            }
        }





        // 引擎任务结束
        private static void engine_ExcFinish(BaseEngine engine, ExcFinishEventArgs e) {
            string error = string.Empty;
            string authCode = string.Empty;

            // Unsubscribes so that this engine raises no further callbacks here.
            engine.ExcFinish -= new ExcFinishEventHandler(engine_ExcFinish);
            try {
                // 如果执行成功才处理
                if (e.IsSuc) {
                    // After a failed run authCode stays empty, and the dialog is shown without a
                    // code for the user to fill in.
                    authCode = e.ExcRs;
                }

                // 获取网店信息
                int shopId = engine.ShopId;
                Sys_shop shop = ShopData.GetShopById(shopId);

                // 弹出对话框显示授权码，供用户选择
                CheckQQTokenForm checkForm = new CheckQQTokenForm(engine.WB, shop, authCode);
                DialogResult dr = checkForm.ShowDialog();

                // 如果用户确认
                if (dr == DialogResult.OK) {
                    // 加入到缓存中
                    _dicQQToken[shopId] = checkForm.Token;
                    string newAuthcode = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(checkForm.Token);
                    
                    // 保存授权码到网店信息中
                    shop.Authcode = newAuthcode;
                    _shopDataDao.InsertOrUpdateShop(shop);


                    // 保存到服务器
                    Renrafen.ApiClient.Service.UserService.AddOrUpdateUserShop(
                        CurrentLoginUser.Sequence,
                        (int)ShopType.QQBuy, shop.Username, shop.Name, shop.Appkey, shop.Appsecret, null, newAuthcode, 0, string.Empty);

                    // 下载分类及运费模版
                    QQBaseDataService.Singleton().DownloadBaseData(shop);

                    // 加入到刷新服务
                    QQRereshService.Singleton().AddShopToRefresh(shop);

                    // 没出异常，设为null，表示获取授权码成功
                    error = null;
                }
                else {
                    // A cancelled dialog leaves this message, so the waiting caller throws. A null
                    // error marks success for SetGetAuthCodeRs.
                    error = "用户未输入QQ网购授权码";
                }


                // 解决引擎执行结束后，当前WebBrowser不能被垃圾回收的问题
                WebBrowserDisposer.AddWebBrowserNeedDispose(engine.WB);
            }
            catch (Exception ex) {
                // A failure while handling the result also ends the request with an error, because
                // the finally block always reports to SetGetAuthCodeRs.
                error = "处理QQ网购授权码获取结果失败";
                Renrafen.CommonUtil.Log.WriteLog(error, ex);
            }
            finally {
                // 设置取授权码的结果
                SetGetAuthCodeRs(engine.ShopId, error);      // error为null表示获取成功
            }
        }
    }
}
