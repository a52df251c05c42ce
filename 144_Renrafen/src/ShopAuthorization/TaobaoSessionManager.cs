/*
 * Caches Taobao API session contexts (TopContext) per shop and, when a shop's authorization is
 * missing or expired, runs a token refresh on a one-second WinForms timer. GetTopContext loads the
 * shop's user info, checks the R2/W2 expiry times, and returns a cached context or builds one
 * after TryFetchSellerInfo verifies the seller. Otherwise _GetCacheTopContext publishes a
 * ShopRefreshState in _ViewSetTaoBaoAccountForm, and the calling thread polls in
 * _GetTaoBaoAuthUserInfoCore. Meanwhile _Timer_Tick runs the shop editor, stores the new context
 * in _TopContextDict and clears the busy flag. Shared state is guarded by _lockObject, and only
 * one refresh state is held at a time.
 */
using TaobaoSession;
using Renrafen.ToolBox.Engine;
using Resources2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

using System.Threading;

using System.IO;

using System.Management;
using Newtonsoft.Json;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using System.Net;
using Renrafen.ToolBox.Tool;
using ShopApi;
using App.ShopDao;
using App.ShopManagement;
using TaobaoShopSync;
using Presenters.AppGet;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using Top.Api.Domain;
namespace ShopAuthorization
{
    internal static class TaobaoSessionManager
    {
        #region 淘宝用户身份信息获取逻辑
        /// <summary>
        /// Runs once before first use. It creates the empty per-shop cache and the lock, resolves
        /// the shop data DAO and resets SessionFlags.IsSessionChecked. The timer is not created
        /// here; _InitTimer creates it the first time a refresh is needed.
        /// </summary>
        static TaobaoSessionManager()
        {
            _TimerIsInit = false;
            _TopContextDict = null;
            _Timer = null;
            _ViewSetTaoBaoAccountForm = null;
            _Dao = null;
            _lockObject = new object();

            _TopContextDict = new Dictionary<int, TopContext>();//缓存身份信息
            _TimerIsInit = false;
            _ViewSetTaoBaoAccountForm = null;
            
            
            _Dao = ObjectGetter.GetDao<IShopBaseDataDao>();//初始化数据层核心对象
            SessionFlags.IsSessionChecked = false;
        }
        /// <summary>
        /// 初始化定时对象
        /// </summary>
        private static void _InitTimerCore()
        {
            // Double-checked initialization: the unlocked test keeps the common path lock-free,
            // and the locked test keeps two racing threads from each creating a timer.
            if (_TimerIsInit) return;
            lock (_lockObject)
            {
                if (_TimerIsInit) return;

                // A WinForms timer raises Tick through the message loop of the thread that created
                // it, which is why _InitTimer marshals creation onto InvokeLabel's thread.
                _Timer = new System.Windows.Forms.Timer();
                // Polls every second for a pending refresh state that has not started refreshing
                // yet.
                _Timer.Interval = 1000;
                _Timer.Tick += _Timer_Tick;
                _Timer.Enabled = true;

                _TimerIsInit = true;
            }
        }
        private static void _InitTimer()
        {
            if (_TimerIsInit)
            {
                return;
            }
            // Calls from worker threads are sent through InvokeLabel.Invoke, so the timer is
            // always created on InvokeLabel's owning thread.
            if (InvokeLabel.InvokeRequired)
            {
                StartTimerDelegate d = new StartTimerDelegate(_InitTimerCore);
                InvokeLabel.Invoke(d);
            }
            else
            {
                _InitTimerCore();
            }
        }


        #region 获取当前店铺会话身份
        /// <summary>
        /// 校验当前TopContext身份信息是否已经超时
        /// </summary>
        private static bool _CheckContextTimeOut(TaoBaoUserInfoViewEntity o, bool r2, bool w2)
        {
            // A null model or result counts as not timed out; callers in this file have already
            // rejected that case before calling.
            if (o == null || o.result == null)
            {
                return false;
            }
            string code = o.result.Authcode;
            // An empty auth code is treated as expired, which sends GetTopContext down the refresh
            // path.
            if (string.IsNullOrEmpty(code))
            {
                return true;
            }
            // Expiry is measured against Taobao.TaobaoTime, not the local clock.
            DateTime dtnow = Taobao.TaobaoTime;
            DateTime dttemp;
            if (w2)
            {
                dttemp = o.result.W2expirestime;
                // The check uses >=, so the exact expiry instant already counts as expired.
                // Example: W2expirestime 10:00:00 and now 10:00:00 gives true.
                if (dtnow >= dttemp)
                {
                    return true;
                }
            }
            if (r2)
            {
                dttemp = o.result.R2expirestime;
                if (dtnow >= dttemp)
                {
                    return true;
                }
            }
            // Only the requested expiries are checked; with r2 and w2 both false, a non-empty code
            // never times out.
            return false;
        }
        /// <summary>
        /// 获取当前淘宝会话身份信息，如果没有，弹出授权窗体
        /// 刷新成功了，那么缓存此session
        /// 如果刷新失败返回空
        /// </summary>
        internal static TopContext GetTopContext(Sys_shop o, bool r2, bool w2)
        {
            // Only shops with Sysid 1 are supported; any other value throws before any lookup.
            if (o.Sysid != 1)
            {
                throw new Exception("当前只支持淘宝授权查询");
            }
            // LoadUserInfo may make a network request. A null model or result throws instead of
            // starting a refresh.
            TaoBaoUserInfoViewEntity model = LoadUserInfo(o);
            if (model == null || model.result == null)
            {
                throw new Exception("身份校验失败");
            }
            int ShopId = o.Id;
            // The expiry check runs outside the lock because it only reads the freshly loaded
            // model.
            bool bolTimeOut = _CheckContextTimeOut(model, r2, w2);//校验时间是否已经超时了
            lock (_lockObject)
            {
                // A cached context is returned only while the code is still valid; a timed-out
                // shop falls through even when an entry exists.
                if (!bolTimeOut && _TopContextDict != null && _TopContextDict.ContainsKey(ShopId))
                {
                    return _TopContextDict[ShopId];
                }
            }
            string strCode = model.result.Authcode;
            // The code is valid but nothing is cached yet: the session is verified with a seller
            // query before a context is built and cached.
            if (!bolTimeOut && !string.IsNullOrEmpty(strCode))
            {

                lock (_lockObject)
                {
                    long TaobaoUserId = 0;
                    bool isUserCl = false;
                    int SellerCredit = 0;
                    // An Awssecret starting with the JSON session prefix marks the mode that needs
                    // no app secret. The flag is set before the seller query, which builds its
                    // client from SessionFlags.
                    if (!string.IsNullOrEmpty(o.Authcode) && o.Awssecret.StartsWith("{\"Session\":\""))
                    {
                        SessionFlags.IsJsonSession = true;
                    }
                    else
                    {
                        SessionFlags.IsJsonSession = false;
                    }
                    // Succeeds only when the returned nick matches the shop username, ignoring
                    // case.
                    bool isTest = TryFetchSellerInfo(o.Sysid, strCode, o.Username, out TaobaoUserId, out isUserCl, out SellerCredit);
                    if (isTest)
                    {
                        // The context carries the app key from SessionFlags, the auth code as
                        // session key, no signature, the verified user id and the shop username.
                        TopContext tcTemp = GetTopContext(SessionFlags.GetSessionAppKey(), strCode, string.Empty, TaobaoUserId, o.Username);
                        // The dictionary is created in the static constructor; it is recreated
                        // here only if it was nulled.
                        if (_TopContextDict == null)
                        {
                            _TopContextDict = new Dictionary<int, TopContext>();
                        }
                        _TopContextDict[ShopId] = tcTemp;
                        return tcTemp;
                    }
                }
            }
            //如果还没有获取到至少已经有了AppKey或者AppSecret
            _InitTimer();
            // Reached when the code timed out, is empty, or failed seller verification. The timer
            // is running at this point, and this call blocks until a refresh ends.
            return _GetCacheTopContext(o);
        }

        private static object _GetTaoBaoAuthUserInfo(params object[] parms)
        {
            // Callback passed to ExcuteUseProgessBar. The first argument is the shop id. Without
            // arguments it falls back to the pending state's shop, or to 0, which the core
            // ignores. It always returns null.
            if (parms != null && parms.Length > 0)
            {
                _GetTaoBaoAuthUserInfoCore(DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (_ViewSetTaoBaoAccountForm != null && _ViewSetTaoBaoAccountForm.GetShop() != null && _ViewSetTaoBaoAccountForm.GetShop().Id > 0)
                {
                    _GetTaoBaoAuthUserInfoCore(_ViewSetTaoBaoAccountForm.GetShop().Id);
                }
                else
                {
                    _GetTaoBaoAuthUserInfoCore(0);
                }
            }
            return null;
        }
        /// <summary>
        /// 核心逻辑，获取某一个ID下的店铺
        /// </summary>
        private static void _GetTaoBaoAuthUserInfoCore(int ShopId)
        {
            // Non-positive ids return at once without touching the pending state.
            if (ShopId <= 0) return;
            // Waits in one-second steps while the pending refresh is busy. Busy is cleared by
            // _SetViewSetShow or by the timer's catch block.
            while (_ViewSetTaoBaoAccountForm != null &&  _ViewSetTaoBaoAccountForm.IsBusy())
            {
                //如果当前已经获取到这个ID的Context了，那么直接返回
                lock (_lockObject)
                {
                    // If another path has already cached this shop's context, the wait ends early
                    // and the pending state is dropped.
                    if (_TopContextDict.ContainsKey(ShopId))
                    {
                        _ViewSetTaoBaoAccountForm = null;
                        return;
                    }
                }
                //否则线程等待
                Thread.Sleep(1000);
            }
            string strErr;
            lock (_lockObject)
            {
                // Once busy ends, only a waiter whose shop matches the state reports the error.
                // Every branch nulls the state, so the next request can publish a new one.
                if (_ViewSetTaoBaoAccountForm != null && ShopId == _ViewSetTaoBaoAccountForm.GetShop().Id)
                {
                    if (_ViewSetTaoBaoAccountForm!=null&&!string.IsNullOrEmpty(_ViewSetTaoBaoAccountForm.Error))
                    {
                        strErr = _ViewSetTaoBaoAccountForm.Error;
                        _ViewSetTaoBaoAccountForm = null;
                        // An error recorded by the timer is rethrown to the caller, with its text
                        // appended to a fixed prefix.
                        throw new Exception("本次请求发生鬼知道的错误，但愿以下的错误信息以后不要发生了:" + strErr);
                    }
                    else
                    {
                        _ViewSetTaoBaoAccountForm = null;
                    }
                }
                else
                {
                    _ViewSetTaoBaoAccountForm = null; ;
                }
            }
        }
        /// <summary>
        /// 如果当前本地缓存有数据，从淘宝服务器下次数据
        /// </summary>
        private static TopContext _GetCacheTopContext(Sys_shop o)
        {
            // A null shop gets an empty context, with all strings null and user id 0.
            if (o == null)
            {
                return GetTopContext(null, null, null, 0, null);
            }
            // Records the shop of a refresh that was already pending for another request, so the
            // method can tell afterwards whose refresh it waited on.
            int OldShopId = 0;
            if (_ViewSetTaoBaoAccountForm == null)
            {
                //上锁，上锁期间，其他线程再次进入，如果本地缓存中已经有次线程所请求的店铺Context，那么就直接返回缓存的
                lock (_lockObject)
                {
                    // Double check under the lock, so only one thread publishes a new state when
                    // several arrive together.
                    if (_ViewSetTaoBaoAccountForm == null)//双检查机制
                    {

                        // The new state is busy, not refreshing and error-free. The next timer
                        // tick sees Refreshing false and starts the refresh for this shop.
                        ShopRefreshState state = new ShopRefreshState();
                        state.SetShop(o);
                        state.SetRefreshing(false);
                        state.Error = string.Empty;
                        state.SetBusy(true);
                        _ViewSetTaoBaoAccountForm = state;


                        // The stale context is removed so that the lookup after the wait can only
                        // find one produced by this refresh.
                        if (_TopContextDict != null && _TopContextDict.ContainsKey(o.Id))
                        {
                            _TopContextDict.Remove(o.Id);
                        }
                    }
                    else if (_ViewSetTaoBaoAccountForm.GetShop() != null)
                    {
                        OldShopId = _ViewSetTaoBaoAccountForm.GetShop().Id;
                    }
                }
            }
            else if (_ViewSetTaoBaoAccountForm.GetShop() != null)
            {
                OldShopId = _ViewSetTaoBaoAccountForm.GetShop().Id;
            }
            // On the UI thread, the wait is handed to ExcuteUseProgessBar with the shop id instead
            // of running directly. A direct sleep loop here would hold the message loop that
            // raises the timer's Tick. Worker threads block in the core directly.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("正在等待淘宝授权", _GetTaoBaoAuthUserInfo, new object[] { o.Id });
            }
            else
            {
                _GetTaoBaoAuthUserInfoCore(o.Id);
            }
            //如果拿到的会话数据是之前就存在的会话，那么就比较编号
            if (OldShopId > 0 && o.Id != OldShopId)
            {
                // The wait ended another shop's refresh, not this one. Example: OldShopId 5 and
                // o.Id 7. Recursing publishes a state for shop 7 and waits again.
                return _GetCacheTopContext(o);
            }
            //如果真不是OldShopId,则说明是新的店铺授权生成的TopContext
            //如果缓存中拿取到相应的Context
            lock (_lockObject)
            {
                // After a successful refresh, _GetTaoBaoApi has stored this shop's context in the
                // cache.
                if (_TopContextDict.ContainsKey(o.Id))
                {
                    return _TopContextDict[o.Id];
                }
            }
            //最后万不得已的情况下，只有返回空的TopContext了。
            return GetTopContext(null, null, null, 0, null);
        }
        #endregion
        #region 定时事件的处理核心逻辑方法
        /// <summary>
        /// 定时事件的处理
        /// </summary>
        private static void _Timer_Tick(object sender, EventArgs e)
        {
            // Acts only on a pending state that has not started. SetRefreshing(true) keeps later
            // ticks from starting a second refresh of the same state; it is never reset, so each
            // state is refreshed once.
            if (_ViewSetTaoBaoAccountForm != null && _ViewSetTaoBaoAccountForm.GetShop() != null && !_ViewSetTaoBaoAccountForm.IsRefreshing())
            {
                _ViewSetTaoBaoAccountForm.SetRefreshing(true);
                Sys_shop shshow = _ViewSetTaoBaoAccountForm.GetShop();
                try
                {
                    _GetTaoBaoApi(shshow);
                }
                catch (Exception ex)
                {
                    // Any exception ends the wait: Busy is cleared and the message becomes Error,
                    // which the waiting thread rethrows.
                    Log.WriteLog("核心错误：", ex);
                    _ViewSetTaoBaoAccountForm.SetBusy(false);
                    _ViewSetTaoBaoAccountForm.Error = ex.Message;
                }
            }
        }
        private static void _GetTaoBaoApi(Sys_shop o)
        {

            // The presenter is cast to IShopEditor. Per the comment below, EditShop returning true
            // means the token refresh succeeded.
            IAppGetPresenter f = ObjectGetter.GetPresenter<IAppGetPresenter>();
            bool bolLogin = ((IShopEditor)f).EditShop(o);
            if (bolLogin)//如果淘宝刷新令牌成功
            {
                int shopId = o.Id;
                // Reloads the shop from storage, so the following steps read the stored
                // credentials rather than the copy passed in.
                o = ShopData.GetShopById(o.Id);//从数据库中获取最新的店铺信息
                if (o == null)
                {
                    // A shop that no longer exists is reported to the waiter as an error, using
                    // the original id.
                    _SetViewSetShow(shopId, "当前店铺信息已经被销毁了，请检查房子是否变更");
                    return;
                }
                string strCode = o.Awssecret;
                // Without an Awssecret no context is cached. The waiter is still released with an
                // empty error, and then receives the empty fallback context.
                if (!string.IsNullOrEmpty(strCode))
                {
                    lock (_lockObject)
                    {
                        // LoadUserInfo runs inside the lock and may make a network request, so
                        // other cache readers wait for it.
                        TaoBaoUserInfoViewEntity model = LoadUserInfo(o);//将刚刚刷新过用的授权码更新到内存Model中
                        if (model == null || model.result == null)
                        {
                            throw new Exception("身份校验失败");
                        }
                        string code = model.result.Authcode;
                        // Unlike the verified path in GetTopContext, this context has no user id
                        // or nick.
                        var _Top = GetTopContext(SessionFlags.GetSessionAppKey(), code, null, 0, null);
                        _TopContextDict[o.Id] = _Top;//更新刷新令牌后，顺便插入信息到本地缓存字典中
                        ShopSyncService.GetInstance().SyncShop(o, StringTable.GetText2(54968));
                    }
                }

                // Success is signalled with an empty error, which lets the waiting thread return
                // without throwing.
                _SetViewSetShow(o.Id, string.Empty);
            }
            else
            {
                _SetViewSetShow(o.Id, "店铺刷新令牌失败");
            }
        }
        private static void _SetViewSetShow(int ShopId, string strErr)
        {
            // Only the state belonging to this shop is updated; clearing Busy releases the polling
            // loop in _GetTaoBaoAuthUserInfoCore.
            if (_ViewSetTaoBaoAccountForm != null && _ViewSetTaoBaoAccountForm.GetShop() != null && ShopId == _ViewSetTaoBaoAccountForm.GetShop().Id)
            {
                _ViewSetTaoBaoAccountForm.Error = strErr;
                _ViewSetTaoBaoAccountForm.SetBusy(false);
            }
        }


        #endregion

        #region 获取TopContext
        /// <summary>
        /// 拿取TopContext的对象
        /// </summary>
        /// <param name="strAppKey">AppKey</param>
        /// <param name="strSessionKey">爱用授权Code</param>
        /// <param name="strSignature">自用授权Code</param>
        /// <param name="lUserId">淘宝用户编号</param>
        /// <param name="strUserNick">淘宝用户名</param>
        /// <returns>会话对象</returns>
        private static TopContext GetTopContext(string strAppKey, string strSessionKey, string strSignature, long lUserId, string strUserNick)
        {
            // Plain factory. All-null arguments with user id 0 produce the empty context the
            // fallback paths return.
            TopContext tc = new TopContext();
            tc.AppKey = strAppKey;
            tc.SessionKey = strSessionKey;
            tc.Signature = strSignature;
            tc.UserId = lUserId;
            tc.UserNick = strUserNick;
            return tc;
        }

        /// <summary>
        /// 验证授权，并且获取所需的ID和昵称
        /// </summary>
        internal static bool TryFetchSellerInfo(int SysId, string key, string username, out long taobaoUserId, out bool isUserCl, out int SellerCredit)
        {
            // The out values are zeroed first, so every failure path returns these defaults.
            taobaoUserId = 0;
            isUserCl = false;
            SellerCredit = 0;
            // The key plus the timestamp tag is hex-encoded from its UTF-8 bytes. Example: key
            // "ab" and tag "0.5" give the bytes 61 62 30 2E 35. The same value goes to the client
            // and to Execute.
            string ts = _GetDtStrTag();
            string _Key4Md5 = key + ts;
            _Key4Md5 = Base16.Byte2HEX(Encoding.UTF8.GetBytes(_Key4Md5));
            if (SysId == 1)
            {
                // The session-checked flag is reset before each client is built.
                SessionFlags.IsSessionChecked = false;
                ShopClient client = new ShopClient("http://gw.api.taobao.com/router/rest", SessionFlags.GetSessionAppKey(), SessionFlags.GetSessionAppSecret(), ts, _Key4Md5, true);
                UserSellerGetRequest req = new UserSellerGetRequest();
                req.Fields = "user_id,nick,type,seller_credit";
                try
                {
                    UserSellerGetResponse response = client.Execute(req, _Key4Md5);
                    // An error response, or one without a user, counts as failed verification.
                    if (response.IsError) return false;
                    if (response.User == null)
                    {
                        return false;
                    }
                    if (DataConvert.ToString(response.User.Nick).ToLower() == DataConvert.ToString(username).ToLower())
                    {
                        taobaoUserId = response.User.UserId;
                        // Type "C" sets isUserCl; other types leave it false.
                        if (response.User.Type == "C")
                        {
                            isUserCl = true;
                        }
                        if (response.User.SellerCredit != null)
                        {
                            // The credit level is kept only when the response includes seller
                            // credit; otherwise it stays 0.
                            SellerCredit = (int)response.User.SellerCredit.Level;
                        }
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    // Request exceptions are logged and reported as a failed verification.
                    Log.WriteLog(ex);
                }
                return false;
            }
            return false;
        }



        /// <summary>
        /// 获取当前的淘宝时间戳
        /// </summary>
        private static string _GetDtStrTag()
        {
            string strTag = string.Empty;
            // Drops the sub-second part by formatting to whole seconds, appending ".000" and
            // parsing the result back.
            string t1 = Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss");
            t1 = t1 + ".000";
            DateTime oT1 = DateTime.Parse(t1);
            TimeSpan tsp = Taobao.TaobaoTime.Subtract(oT1);
            // The tag is the sub-second remainder in minutes. Example: a time of 10:00:00.250
            // leaves 250 ms, which is about 0.0041667 minutes, written with the default double
            // formatting.
            double dblV = tsp.TotalMinutes;
            strTag = strTag + dblV;
            return strTag;
        }
        public static TaoBaoUserInfoViewEntity LoadUserInfo(Sys_shop o)
        {
            TaoBaoUserInfoViewEntity model = null;
            // Normal mode: an Awssecret without the JSON session prefix is exchanged for user info
            // through a signed request.
            if (o != null && o.Sysid == 1 && !string.IsNullOrEmpty(o.Awssecret) && !o.Awssecret.StartsWith("{\"Session\":\""))
            {
                string ret = RequestSignedJson(o, "token.exchange.get");
                if (!string.IsNullOrEmpty(ret))
                {
                    try
                    {
                        model = new TaoBaoUserInfoViewEntity();
                        // If deserialization throws, the logged response leaves model as the empty
                        // instance created above, whose null result callers treat as failure.
                        model = JsonConvert.DeserializeObject<TaoBaoUserInfoViewEntity>(ret);
                    }
                    catch
                    {
                        Log.WriteLog("当前获取淘宝刷新令牌结果无法转化为有效对象：" + ret);
                    }
                }
            }
            else if (o != null && o.Sysid == 1 && !string.IsNullOrEmpty(o.Authcode) && o.Awssecret.StartsWith("{\"Session\":\""))//支持无AppSecrt模式
            {
                model = new TaoBaoUserInfoViewEntity();
                model.result = new UserInfo();
               
                model.result.Account = o.Name;
                model.result.Authcode = RijndaelCrypt.DecryptTo(o.Authcode);

                // Shopshowurl holds the Taobao user id. The first call fetches it with a seller
                // query and saves it, so later calls read it locally.
                if (string.IsNullOrEmpty(o.Shopshowurl))
                {
                    string ts = _GetDtStrTag();
                    string _Key4Md5 = model.result.Authcode + ts;
                    _Key4Md5 = Base16.Byte2HEX(Encoding.UTF8.GetBytes(_Key4Md5));
                    SessionFlags.IsSessionChecked = false;
                    ShopClient client = new ShopClient("http://gw.api.taobao.com/router/rest", SessionFlags.GetSessionAppKey(), SessionFlags.GetSessionAppSecret(), ts, _Key4Md5, true);
                    UserSellerGetRequest req = new UserSellerGetRequest();
                    req.Fields = "user_id,nick,type,seller_credit";
                    try
                    {
                        UserSellerGetResponse response = client.Execute(req, _Key4Md5);
                        if (response != null && !response.IsError && response.User != null)
                        {
                            model.result.Taobaouserid = DataConvert.ToString(response.User.UserId);
                            o.Shopshowurl = model.result.Taobaouserid;
                            // Saving the id into the shop record is what lets later calls take the
                            // local branch.
                            _Dao.InsertOrUpdateShop(o);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    model.result.Taobaouserid = o.Shopshowurl;//从本地数据库取更加快捷
                }

            }

            // Returns null for a null shop, a Sysid other than 1, or when neither mode's
            // conditions hold.
            return model;
        }
        /// <summary>
        /// 根据INFO获取会话对象(Api中专用方法)
        /// </summary>
        public static TaoBaoUserInfoViewEntity ParseUserInfo(string strInfo)
        {
            // Same pattern as LoadUserInfo, but the query value comes from the caller. Empty input
            // or an empty response returns null.
            TaoBaoUserInfoViewEntity model = null;
            if (!string.IsNullOrEmpty(strInfo))
            {
                string ret = _GetTaobaoAuthContentByApi(strInfo);
                if (!string.IsNullOrEmpty(ret))
                {
                    try
                    {
                        model = new TaoBaoUserInfoViewEntity();
                        model = JsonConvert.DeserializeObject<TaoBaoUserInfoViewEntity>(ret);
                    }
                    catch
                    {
                        Log.WriteLog("当前获取淘宝刷新令牌结果无法转化为有效对象2：" + ret);
                    }
                }
            }
            return model;
        }
        /// <summary>
        /// 通过淘宝爱用联盟获取最新授权码
        /// </summary>
        private static string _GetTaobaoAuthContentByApi(string strInfo)
        {
            // Only "s" is signed. "ts" is added after the signature is computed, so it is never
            // part of the signature.
            string strContent = string.Empty;
            if (!string.IsNullOrEmpty(strInfo))
            {
                IDictionary<string, string> dictTemp = new Dictionary<string, string>();
                dictTemp["s"] = strInfo;
                dictTemp["md5"] = _GetWebSignature(dictTemp);
                dictTemp["ts"] = _GetTimeStamp();
                strContent = _GetHtmlWebContent(dictTemp, "http://api.synora.com/tb.ashx");
            }
            return strContent;
        }
        /// <summary>
        /// 通过淘宝爱用联盟获取最新授权码
        /// </summary>
        /// <param name="strMethod">当前是什么方法token.exchange.get#刷新令牌,user.getusersecrect#获取授权码</param>
        public static string RequestSignedJson(Sys_shop o, string strMethod)
        {
            // Awssecret is expected to hold exactly two comma-separated parts. The first is stored
            // under the key read from StringTable and the second under "s".
            string strContent = string.Empty;
            if (o != null && o.Sysid == 1 && !string.IsNullOrEmpty(o.Awssecret))
            {
                IDictionary<string, string> dictTemp = new Dictionary<string, string>();
                string [] sv_i= o.Awssecret.Split(',');
                // Any other number of parts leaves the dictionary empty. _GetHtmlWebContent then
                // returns an empty string, and LoadUserInfo returns null.
                if(sv_i!=null&&sv_i.Length==2)
                {
                    dictTemp[StringTable.GetText2(1008)] = sv_i[0];
                    dictTemp["s"] = sv_i[1];
                    dictTemp["md5"] = _GetWebSignature(dictTemp);
                    dictTemp["ts"] = _GetTimeStamp();
                }
                // strMethod is a method name that _GetHtmlWebContent appends to its base path,
                // unless it is already an absolute http URL.
                strContent = _GetHtmlWebContent(dictTemp, strMethod);
            }
            return strContent;

        }
        /// <summary>
        /// 获取Web签名
        /// </summary>
        private static string _GetWebSignature(IDictionary<string, string> sortedParams)
        {
            // Sorts the parameters by ordinal key order, joins each non-empty name directly with
            // its value, and hashes the result with MD5. Example: {"s":"x","k":"y"} hashes "kysx".
            IDictionary<string, string> sortedParamCopy = new SortedDictionary<string, string>(sortedParams, StringComparer.Ordinal);
            var dictionary = sortedParamCopy.GetEnumerator();
            StringBuilder query = new StringBuilder();
            if (dictionary != null)
            {
                while (dictionary.MoveNext())
                {
                    string name = dictionary.Current.Key;
                    string value = dictionary.Current.Value;
                    if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                    {
                        query.Append(name).Append(value);
                    }
                }
            }
            string strVector = MD5Crypt.Encrypt(query.ToString());
            return strVector;
        }
        /// <summary>
        /// 获取当前时间戳
        /// </summary>
        private static string _GetTimeStamp()
        {
            // Whole seconds since the Unix epoch, converted with Convert.ToInt64, which rounds.
            // Example: 90.6 seconds gives "91".
            TimeSpan ts = Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
        /// <summary>
        /// 从网络获取Html页面抓取的内容
        /// </summary>
        private static String _GetHtmlWebContent(IDictionary<string, string> dictTemp, string url)
        {
            string strContent = string.Empty;
            // An empty or null dictionary sends no request and returns an empty string.
            if (dictTemp != null && dictTemp.Count > 0)
            {
                string strUrl = url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? url : "http://api.synora.com/auth/" + url;
                var dictionary = dictTemp.GetEnumerator();
                while (dictionary.MoveNext())
                {
                    // Each parameter is appended in the dictionary's enumeration order, so "ts"
                    // comes after "md5".
                    strUrl = UrlUtil.AddParmToUrl(strUrl, dictionary.Current.Key, dictionary.Current.Value);
                }
                HttpWebRequest myReq = null;
                WebResponse myResp = null;
                Stream respStream = null;
                StreamReader sr = null;
                myReq = null;
                myResp = null;
                respStream = null;
                sr = null;
                try
                {
                    strContent = string.Empty;
                    myReq = (HttpWebRequest)WebRequest.Create(strUrl);
                    myReq.Method = "GET";
                    // The whole response body is read as UTF-8.
                    using (WebResponse wr = myReq.GetResponse())
                    {
                        myResp = wr;
                        sr = new StreamReader(wr.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        strContent = sr.ReadToEnd();
                    }
                    return strContent;
                }
                catch (Exception ex)
                {
                    // Network or read errors are logged, and the caller receives an empty string.
                    Log.WriteLog(ex);
                }
                finally
                {
                    // The reader and response are closed here whether the request succeeded or
                    // failed.
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    if (respStream != null)
                    {
                        respStream.Close();
                        respStream.Dispose();
                    }
                    if (myResp != null)
                    {
                        myResp.Close();
                    }
                }
            }
            return strContent;
        }
        #endregion

        /// <summary>
        /// Shared between the waiting thread and the timer. Busy means the waiter should keep
        /// polling, Refreshing means the timer has already started, and an empty Error means
        /// success.
        /// </summary>
        private class ShopRefreshState
        {
            public Sys_shop GetShop(){return ShowShop ;}
            public void SetShop(Sys_shop o){ShowShop  = o;}
            private Sys_shop ShowShop;
            public bool IsBusy(){return Busy ;}
            public void SetBusy(bool o){Busy  = o;}
            private bool Busy;
            public bool IsRefreshing(){return Refreshing ;}
            public void SetRefreshing(bool o){Refreshing  = o;}
            private bool Refreshing;
            public string Error { get; set; }
        }
        private static bool _TimerIsInit;
        /// <summary>
        /// Verified or refreshed session contexts, keyed by shop id.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int,TopContext> _TopContextDict;
        private static System.Windows.Forms.Timer _Timer;
        /// <summary>
        /// The single pending refresh; null means none is in progress and a new request may publish
        /// its own.
        /// </summary>
        private static ShopRefreshState _ViewSetTaoBaoAccountForm;
        private static IShopBaseDataDao _Dao;
        private static object _lockObject;
        /// <summary>
        /// Delegate used to marshal _InitTimerCore onto InvokeLabel's thread.
        /// </summary>
        private delegate void StartTimerDelegate();
        #endregion
    }
}
