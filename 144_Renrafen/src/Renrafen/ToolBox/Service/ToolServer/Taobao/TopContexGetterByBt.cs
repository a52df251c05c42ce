/*
 * Builds, caches and refreshes Taobao API contexts (app key plus session key) per shop, keyed by
 * shop Id in a shared dictionary guarded by _lockObj. GetTopContext first reads the shop's user
 * info from a remote HTTP API and checks whether its auth code is missing or its R2/W2 rights have
 * expired. If the code is still usable, it is confirmed with a user.seller.get call before being
 * cached. Otherwise the shop is recorded as the single pending request, a one-second WinForms
 * timer starts re-authorisation on the UI thread, and the caller blocks until that request
 * finishes or fails. Remote calls carry an MD5 signature of the sorted parameters and a Unix
 * timestamp.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.ViewEntity;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    internal static class TopContexGetterByBt
    {
        /// <summary>
        /// Lets Initial be marshalled through InvokeLabel.Invoke, so the timer is created on the
        /// thread that owns the label.
        /// </summary>
        private delegate void InitialDelegate();

        /// <summary>
        /// Becomes true once the timer exists; it is tested both before and inside the lock, so
        /// only one timer is ever created.
        /// </summary>
        private static bool _isInitialed = false;

        /// <summary>
        /// Holds contexts by shop Id. Entries are replaced after re-authorisation and removed when
        /// a new request starts for that shop.
        /// </summary>
        private static Dictionary<int, TopContext> _dicContext = null;

        /// <summary>
        /// A WinForms timer, so Tick runs on the creating thread's message loop and never in
        /// parallel with other UI work.
        /// </summary>
        private static Timer _timer = null;

        /// <summary>
        /// At most one authorisation request at a time. GetContext creates it, the timer and
        /// SetGetAuthCodeRs update it, and WaitAuthCodeGetFinish resets it to null.
        /// </summary>
        private static CurrentGetContext _currentGetContext = null;
        /// <summary>
        /// Progress of the pending re-authorisation: the shop, whether it is still running, whether
        /// the timer has launched it, and the failure text (empty means success).
        /// </summary>
        private class CurrentGetContext
        {
            private DbEntity.Sys_shop _shop;
            public DbEntity.Sys_shop Shop
            {
                get { return _shop; }
                set { _shop = value; }
            }

            /// <summary>
            /// Stays true while callers must keep waiting. It is cleared by SetGetAuthCodeRs or by
            /// a failure in timer_Tick.
            /// </summary>
            private bool _inExc;
            public bool InExc
            {
                get { return _inExc; }
                set { _inExc = value; }
            }

            /// <summary>
            /// Set by the first timer tick so the same request is never launched twice.
            /// </summary>
            private bool _hasSart;
            public bool HasSart
            {
                get { return _hasSart; }
                set { _hasSart = value; }
            }

            /// <summary>
            /// Initialised to empty. Any non-empty value makes WaitAuthCodeGetFinish throw with
            /// this text appended.
            /// </summary>
            private string _error;
            public string Error
            {
                get { return _error; }
                set { _error = value; }
            }
        }

        /// <summary>
        /// Used to save the Taobao user id that GetTaobaoUserInfo caches on the shop record.
        /// </summary>
        private static IDao.ToolServer.IShopDataDao _shopDataDao = null;

        /// <summary>
        /// Besides the empty cache and DAO lookup, forces the sandbox flag off for every later
        /// Taobao client.
        /// </summary>
        static TopContexGetterByBt()
        {
            _dicContext = new Dictionary<int, TopContext>();
            _isInitialed = false;
            _currentGetContext = null;
            _shopDataDao = ObjectGetter.GetDao<IDao.ToolServer.IShopDataDao>();
            NewTaobaoAppInfo._inTbsandbox = false;
        }

        /// <summary>
        /// Double-checked under _lockObj. The timer ticks every 1000 ms for the rest of the
        /// process, but a tick only acts when a request is pending and not yet started.
        /// </summary>
        private static void Initial()
        {
            if (_isInitialed) return;
            lock (_lockObj)
            {
                if (_isInitialed) return;

                _timer = new Timer();
                _timer.Interval = 1000;
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Enabled = true;

                _isInitialed = true;
            }
        }

        /// <summary>
        /// Invoke runs Initial synchronously on the label's thread when called from a worker
        /// thread, so the timer's Tick is bound to the UI message loop.
        /// </summary>
        private static void InitialSafe()
        {
            if (_isInitialed) return;
            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate d = new InitialDelegate(Initial);
                InvokeLabel.Invoke(d);
            }
            else
            {
                Initial();
            }
        }

        /// <summary>
        /// Returns false when there is no user info (callers reject that case themselves). Returns
        /// true when the auth code is empty, or when a requested right has expired. For example,
        /// with needW2Right set, a W2 expiry of 10:00 and a Taobao time of 10:00, the &gt;= test
        /// gives true.
        /// </summary>
        private static bool NeedReGetAuthCode(TaoBaoUserInfoViewEntity userInfo, bool needR2Right, bool needW2Right)
        {
            if (userInfo == null || userInfo.result == null) return false;

            string authcode = userInfo.result.Authcode;
            if (string.IsNullOrEmpty(authcode))
            {
                return true;
            }

            DateTime curDate = Tool.ToolServer.Taobao.TaobaoTime;
            if (needW2Right)
            {
                DateTime activeDate = userInfo.result.W2expirestime;
                if (curDate >= activeDate)
                {
                    return true;
                }
            }
            if (needR2Right)
            {
                DateTime activeDate = userInfo.result.R2expirestime;
                if (curDate >= activeDate)
                {
                    return true;
                }
            }

            return false;
        }

       

        private static object _lockObj = new object();
        /// <summary>
        /// Three outcomes: a cached context when no refresh is needed; a new validated context when
        /// the current auth code is still good; or else an interactive re-authorisation through
        /// GetContext that blocks until it ends.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        internal static TopContext GetTopContext(DbEntity.Sys_shop shop, bool needR2Right, bool needW2Right)
        {
            // Non-Taobao shops are rejected before any remote call is made.
            if (shop.Sysid != (int)ToolBox.Business.Enum.FormatEnum.SysEnum.淘宝)
            {
                throw new Exception("必须是淘宝网店，才能使用本接口");
            }
          
         
               // User info is fetched on every call, even when a context is cached, because the
               // expiry check depends on it.
               TaoBaoUserInfoViewEntity userInfo = GetTaobaoUserInfo(shop);
                if (userInfo == null || userInfo.result == null)
                {
                    throw new Exception("用户信息获取失败");
                }
         
            int shopId = shop.Id;
            bool reGetAuthCode = NeedReGetAuthCode(userInfo, needR2Right, needW2Right);
            lock (_lockObj)
            {
                // A cached entry is reused only when NeedReGetAuthCode says the code is still
                // current.
                if (!reGetAuthCode&&_dicContext!=null && _dicContext.ContainsKey(shopId))
                {
                    return _dicContext[shopId];
                }
            }

            string authCode = userInfo.result.Authcode;
            if (!reGetAuthCode &&!string.IsNullOrEmpty(authCode))
            {
                lock (_lockObj)
                {
                    long userId = 0;
                    bool isTamll=false;
                    int level=0;
                    // Awssecret starting with "0," marks a shop whose auth code is stored
                    // encrypted on the record, as in GetTaobaoUserInfo. The _isFXGJ flag records
                    // which kind of shop is being validated.
                    if (!string.IsNullOrEmpty(shop.Authcode) && shop.Awssecret.StartsWith("0,"))
                    {
                        //set fxgj flag
                        NewTaobaoAppInfo._isFXGJ=true;
                    }
                    else
                    {
                        //set fxgj flag
                        NewTaobaoAppInfo._isFXGJ = false;
                    }
                    // The auth code becomes the session key only after IsValid confirms it belongs
                    // to shop.Username. If validation fails, control falls through to
                    // re-authorisation.
                    bool isValid = IsValid(shop.Sysid, authCode, shop.Username, out userId, out isTamll, out level);
                    if (isValid)
                    {
                        TopContext context = CreateTopContext(NewTaobaoAppInfo.TbAppKey, authCode, string.Empty, userId, shop.Username);
                        if (_dicContext==null)
                        {
                            _dicContext =new Dictionary<int, TopContext>();
                        }
                        _dicContext[shopId] = context;
                        return context;
                    }
                }
            }

            // The timer must be running before GetContext queues a request, or nothing would ever
            // start it.
            InitialSafe();
            return GetContext(shop);
        }

        /// <summary>
        /// Progress-bar entry point. The first argument is converted to a shop Id. With no
        /// arguments it falls back to the pending shop's Id, or to 0, which returns at once. It
        /// always returns null.
        /// </summary>
        private static object WaitAuthCodeGetFinish(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                WaitAuthCodeGetFinish(DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (_currentGetContext != null && _currentGetContext.Shop != null && _currentGetContext.Shop.Id > 0)
                {
                    WaitAuthCodeGetFinish(_currentGetContext.Shop.Id);
                }
                else
                {
                    WaitAuthCodeGetFinish(0);
                }
            }
            return null;
        }

        /// <summary>
        /// Polls once a second while the pending request runs, returning early once a context for
        /// shopId appears in the cache. Afterwards it throws if the finished request was this
        /// shop's and recorded an error. Every exit resets _currentGetContext to null so the next
        /// caller can start a request.
        /// </summary>
        private static void WaitAuthCodeGetFinish(int shopId)
        {
           

            if (shopId <= 0)
            {
                return;
            }

            while (_currentGetContext != null && _currentGetContext.InExc)
            {
                lock (_lockObj)
                {
                    if (_dicContext.ContainsKey(shopId))
                    {
                        _currentGetContext = null;
                        return;
                    }
                }

                System.Threading.Thread.Sleep(1000);
            }

            lock (_lockObj)
            {
                if (_currentGetContext != null && shopId == _currentGetContext.Shop.Id)
                {
                    if (_currentGetContext != null && !string.IsNullOrEmpty( _currentGetContext.Error))
                    {
                        string err = _currentGetContext.Error;
                        _currentGetContext = null;
                        throw new Exception("淘宝接口授权失败，" + err);
                    }
                    else
                    {
                        _currentGetContext = null;
                    }
                }
                else
                {
                    _currentGetContext = null;
                }
            }
        }

        /// <summary>
        /// A null shop yields an empty context. If nothing is pending, this shop becomes the
        /// request. If another shop is pending, its Id is remembered, that request is waited out,
        /// and the method recurses to queue this shop. Example: shop 5 is pending and shop 7 calls,
        /// so curShopId is 5; after the wait 7 differs from 5, and the recursive call registers
        /// shop 7.
        /// </summary>
        private static TopContext GetContext(DbEntity.Sys_shop shop)
        {
            if (shop == null)
            {
                return CreateTopContext(null, null, null, 0, null);
            }

            int curShopId = 0;
            if (_currentGetContext == null)
            {
                lock (_lockObj)
                {
                    if (_currentGetContext == null)
                    {
                        _currentGetContext = new CurrentGetContext();
                        _currentGetContext.Shop = shop;
                        _currentGetContext.InExc = true;
                        _currentGetContext.Error = string.Empty;

                        // The stale entry must go, because the waiting loop stops as soon as the
                        // key exists and would otherwise return the old context.
                        if (_dicContext != null && _dicContext.ContainsKey(shop.Id))
                        {
                            _dicContext.Remove(shop.Id);
                        }
                    }
                    else
                    {
                        curShopId = _currentGetContext.Shop.Id;
                    }
                }
            }
            else if (_currentGetContext.Shop != null)
            {
                curShopId = _currentGetContext.Shop.Id;
            }

            // On the UI thread the wait runs through ExcuteUseProgessBar with the shop Id, because
            // sleeping there directly would stop the WinForms timer that performs the work. Off
            // the UI thread the caller simply blocks.
            if (!InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("淘宝接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), new object[] { shop.Id });
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }

            if (curShopId > 0 && shop.Id != curShopId)
            {
                return GetContext(shop);
            }

            // If the request ended without an exception but left no cache entry, an empty context
            // with null keys and user id 0 is returned.
            lock (_lockObj)
            {
                if (_dicContext.ContainsKey(shop.Id))
                {
                    return _dicContext[shop.Id];
                }
            }
            return CreateTopContext(null, null, null, 0, null);
        }

        /// <summary>
        /// Copies the shared field first, because a waiting thread may set it to null at any time.
        /// Launch errors are stored as Error with InExc cleared, so the waiter throws instead of
        /// looping.
        /// </summary>
        private static void timer_Tick(object sender, EventArgs e)
        {
            CurrentGetContext current = _currentGetContext;
            if (current != null && current.Shop != null && !current.HasSart)
            {
                current.HasSart = true;
                DbEntity.Sys_shop shop = current.Shop;
                try
                {
                    ReGetAuthCode(shop);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("启动淘宝接口授权失败", ex);
                    current.InExc = false;
                    current.Error = ex.Message;
                }
            }
        }

        /// <summary>
        /// If the shop-edit presenter reports failure, an error is recorded. On success the shop is
        /// reloaded so the updated Awssecret is seen, a context is cached from the fresh user info,
        /// base data is downloaded, and success is recorded. With an empty Awssecret, success is
        /// recorded without a cache entry, so GetContext returns an empty context.
        /// </summary>
        private static void ReGetAuthCode(DbEntity.Sys_shop shop)
        {
            Business.IPresenter.Shop.IShopNewTaobaoPresenter shopPresenter = ObjectGetter.GetPresenter<Business.IPresenter.Shop.IShopNewTaobaoPresenter>();
            if (shopPresenter.EditShop(shop))
            {
                int shopId = shop.Id;
                shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shop.Id);
                if (shop == null)
                {
                    SetGetAuthCodeRs(shopId, "网店不存在");
                }
                else
                {
                    string authCode = shop.Awssecret;
                    if (!string.IsNullOrEmpty(authCode))
                    {

                        lock (_lockObj)
                        {
                            TaoBaoUserInfoViewEntity model = GetTaobaoUserInfo(shop);
                            if (model == null || model.result == null)
                            {
                                // Thrown while holding the lock. It propagates to timer_Tick,
                                // which turns it into the request's error.
                                throw new Exception("用户信息获取失败");
                            }
                            string authcoderesult = model.result.Authcode;
                                TopContext context = CreateTopContext(NewTaobaoAppInfo.TbAppKey, authcoderesult, null, 0, null);
                                _dicContext[shop.Id] = context;
                                // Runs inside the lock, so waiting callers cannot see the new
                                // context until the download returns.
                                TaobaoBaseDataService.Singleton().DownloadBaseData(shop, "BaiTu");
                        }
                    }
                    SetGetAuthCodeRs(shop.Id, string.Empty);
                }
            }
            else
            {
                SetGetAuthCodeRs(shop.Id, "授权码不正确");
            }
        }

        
        /// <summary>
        /// Results for any shop other than the pending one are ignored. Clearing InExc is what
        /// releases the waiting loop.
        /// </summary>
        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            if (_currentGetContext != null && _currentGetContext.Shop != null && shopId == _currentGetContext.Shop.Id)
            {
                _currentGetContext.Error = error;
                _currentGetContext.InExc = false;
            }
        }

        /// <summary>
        /// Called with all nulls and 0 to build the empty context returned on failure paths.
        /// </summary>
        private static TopContext CreateTopContext(string appKey, string sessionKey, string signature, long userId, string userNick)
        {
            return new TopContext()
            {
                AppKey = appKey
                ,
                SessionKey = sessionKey
                ,
                Signature = signature
                ,
                UserId = userId
                ,
                UserNick = userNick
            };
        }

        /// <summary>
        /// Only Taobao shops are checked; anything else returns false. The outputs stay 0/false
        /// unless the returned nick matches vistorNick ignoring case. isTamll is set when the user
        /// type is "B", and level comes from the seller credit when present. Any exception is
        /// logged and gives false.
        /// </summary>
        internal static bool IsValid(int sysId, string authCode, string vistorNick, out long userId,out bool isTamll,out int level)
        {
            userId = 0;
            isTamll = false;
            level = 0;

            string pwd = GetSszgpassword();
            // The auth code and the time-based password are joined and sent as the uppercase or
            // lowercase hex of their UTF-8 bytes (per Base16.Byte2HEX), so the transmitted code
            // depends on the moment of the call.
            string authCodes = authCode + pwd;
            authCodes = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(authCodes));
            if (sysId == (int)ToolBox.Business.Enum.FormatEnum.SysEnum.淘宝)
            {
                NewTaobaoAppInfo._inTbsandbox = false;
                DefaultTopClientExtend client =
                    new DefaultTopClientExtend("http://2up.toolhost.example/Handlers/TopApiDefaultTopClientHandler.ashx"
                        , NewTaobaoAppInfo.TbAppKey, NewTaobaoAppInfo.TbAppSecret, pwd, authCodes, true);

                UserSellerGetRequest req = new UserSellerGetRequest();
                req.Fields = "user_id,nick,type,seller_credit.level";
                try
                {
                    UserSellerGetResponse rep = client.Execute(req, authCodes);

                    // An error response, a missing user or a nick mismatch all count as invalid.
                    if (rep.IsError) return false;

                    if (rep.User == null)
                    {
                        return false;
                    }

                    if (DataConvert.ToString(rep.User.Nick).ToLower() == DataConvert.ToString(vistorNick).ToLower())
                    {
                        userId = rep.User.UserId;
                        if (rep.User.Type=="B")
                        {
                            isTamll = true;
                        }
                        if (rep.User.SellerCredit != null)
                        {
                            level = (int)rep.User.SellerCredit.Level;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }
            }
            return false;

        }

        /// <summary>
        /// Appends the minutes elapsed since midnight of the current Taobao day, including the
        /// fraction, to a fixed prefix. Example: at 08:30:15, TotalMinutes is 510.25, so "510.25"
        /// is appended, formatted with the current culture.
        /// </summary>
        private static string GetSszgpassword()
        {
            string pwd = "PASSWORD_PLACEHOLDER";

            // Midnight is obtained by formatting the date and parsing it back, which relies on
            // DateTime.Parse reading the "yyyy-MM-dd 00:00:00" text.
            string dateOnly = Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd ")+"00:00:00";
            DateTime date = DateTime.Parse( dateOnly);
            TimeSpan spn = Tool.ToolServer.Taobao.TaobaoTime.Subtract(date);
            pwd = pwd +spn.TotalMinutes;
            return pwd;

        }

       

        /// <summary>
        /// Handles two kinds of Taobao shop. When Awssecret is not "0,"-prefixed, the remote
        /// "UserInfo" JSON is deserialised. When it is, the info is built locally from the
        /// decrypted Authcode. Any other shop, or a missing secret, returns null.
        /// </summary>
        public static TaoBaoUserInfoViewEntity GetTaobaoUserInfo(DbEntity.Sys_shop sysShop)
        {
            TaoBaoUserInfoViewEntity userInfo = null;
            if (sysShop != null && sysShop.Sysid == (int)ToolBox.Business.Enum.FormatEnum.SysEnum.淘宝
                && !string.IsNullOrEmpty(sysShop.Awssecret)&& !sysShop.Awssecret.StartsWith("0,"))
            {

                string jsonString = GetOrEditTaobaoUserInfoByBt(sysShop, "UserInfo");
                if (!string.IsNullOrEmpty(jsonString))
                {
                    try
                    {
                        // If deserialisation throws, this empty entity remains, so callers get a
                        // non-null object with a null result and treat it as a failure.
                        userInfo = new TaoBaoUserInfoViewEntity();
                        userInfo = JsonConvert.DeserializeObject<TaoBaoUserInfoViewEntity>(jsonString);
                    }
                    catch
                    {
                        Log.WriteLog("淘宝用户信息获取失败，" + jsonString);
                    }
                }
            }
            else if (sysShop != null && sysShop.Sysid == (int)ToolBox.Business.Enum.FormatEnum.SysEnum.淘宝
            && !string.IsNullOrEmpty(sysShop.Authcode)&& sysShop.Awssecret.StartsWith("0,"))
            {
                userInfo = new TaoBaoUserInfoViewEntity();
                userInfo.result = new UserInfo();
                userInfo.result.Account = sysShop.Name;
                // For "0,"-prefixed shops the stored Authcode is decrypted and used directly as
                // the auth code.
                userInfo.result.Authcode = RijndaelCrypt.DecryptTo(sysShop.Authcode);
                if (string.IsNullOrEmpty(sysShop.Shopshowurl))//userid  ,cache for check eva
                {

                    string pwd = GetSszgpassword();
                    string authCode = userInfo.result.Authcode + pwd;
                    authCode = Base16.Byte2HEX(System.Text.Encoding.UTF8.GetBytes(authCode));
                    NewTaobaoAppInfo._inTbsandbox = false;
                    DefaultTopClientExtend client =
                        new DefaultTopClientExtend("http://2up.toolhost.example/Handlers/TopApiDefaultTopClientHandler.ashx"
                            , NewTaobaoAppInfo.TbAppKey, NewTaobaoAppInfo.TbAppSecret, pwd, authCode, true);

                    UserSellerGetRequest req = new UserSellerGetRequest();
                    req.Fields = "user_id,nick,type,seller_credit.level";
                    try
                    {
                        UserSellerGetResponse rep = client.Execute(req, authCode);
                        // Lookup failures are silently skipped. Shopshowurl then stays empty, so
                        // the lookup is retried on the next call.
                        if (rep != null)
                        {
                            if (!rep.IsError)
                            {
                                if (rep.User != null)
                                {
                                    userInfo.result.Taobaouserid = DataConvert.ToString(rep.User.UserId);
                                    sysShop.Shopshowurl = userInfo.result.Taobaouserid;
                                    // Persists the fetched user id so later calls take the cached
                                    // branch below.
                                    _shopDataDao.InsertOrUpdateShop(sysShop);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //ignore
                    }
                }
                else
                {
                    userInfo.result.Taobaouserid = sysShop.Shopshowurl;
                }
            }
            return userInfo;
        }

        /// <summary>
        /// Fetches the "CheckUser" record for a shop name. It returns null for an empty name or an
        /// empty reply, and an entity with a null result when the JSON cannot be parsed.
        /// </summary>
        public static TaoBaoUserInfoViewEntity GetTaobaoUserInfoByName( string shopName)
        {
            TaoBaoUserInfoViewEntity endtime = null;
            if (!string.IsNullOrEmpty(shopName))
            {
                string jsonString = GetUserEndTime(shopName);
                if (!string.IsNullOrEmpty(jsonString))
                {
                    try
                    {
                        endtime = new TaoBaoUserInfoViewEntity();
                        endtime = JsonConvert.DeserializeObject<TaoBaoUserInfoViewEntity>(jsonString);
                    }
                    catch
                    {
                        Log.WriteLog("淘宝用户订购时间信息获取失败，" + jsonString);
                    }
                }
            }
            return endtime;
        }
        private static string GetUserEndTime(string shopName)
        {
            string rs = string.Empty;
            if (!string.IsNullOrEmpty(shopName))
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                parameters["shopName"] = shopName;
                // The signature covers only shopName; the timestamp is added afterwards and is not
                // part of it.
                parameters["sign"] = SignRequest(parameters);
                parameters["timestamp"] = GetTimeStamp();
                
                rs = GetOrEditUserInfo(parameters, "CheckUser");
            }
            return rs;
        }
        /// <summary>
        /// 通过百图api得到 shop相关信息
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static string GetOrEditTaobaoUserInfoByBt(DbEntity.Sys_shop sysShop, string action)
        {
            // Awssecret must split into exactly two parts, "id,shopName". Any other shape leaves
            // the parameters empty, so GetOrEditUserInfo returns an empty string without sending a
            // request. Example: "12,myshop" gives id=12, shopName=myshop, and a sign equal to the
            // MD5 of "id12shopNamemyshop".
            string rs = string.Empty;
            if (sysShop != null && sysShop.Sysid == (int)ToolBox.Business.Enum.FormatEnum.SysEnum.淘宝
                && !string.IsNullOrEmpty(sysShop.Awssecret))
            {
                IDictionary<string, string> parameters = new Dictionary<string, string>();
                string[] infos = sysShop.Awssecret.Split(',');
                if (infos != null && infos.Length == 2)
                {
                    parameters["id"] = infos[0];
                    parameters["shopName"] = infos[1];
                    parameters["sign"] = SignRequest(parameters);
                    parameters["timestamp"] = GetTimeStamp();

                }

                rs = GetOrEditUserInfo(parameters, action);
            }
            return rs;
        }

        /// <summary>
        /// Appends each parameter to the action URL, sends a GET and reads the body as UTF-8. Null
        /// or empty parameters, or any exception (which is logged), give an empty string.
        /// </summary>
        private static string GetOrEditUserInfo(IDictionary<string, string> parameters, string action)
        {
            string rs = string.Empty;
            if (parameters != null && parameters.Count > 0)
            {
                string url = "http://tbt.toolhost.example/api/" + action;
                foreach (KeyValuePair<string, string> kvp in parameters)
                {
                    url = UrlUtil.AddParmToUrl(url, kvp.Key, kvp.Value);
                    
                }


                int reTryTime = 0;
                HttpWebRequest req = null;
                WebResponse result = null;
                Stream responseStream = null;
                StreamReader reader = null;
                req = null;
                result = null;
                responseStream = null;
                reader = null;
                try
                {

                    rs = string.Empty;
                    req = (HttpWebRequest)HttpWebRequest.Create(url);
                    req.Method = "Get";
                    // The using block closes the response once the body has been read; the finally
                    // block also closes the reader.
                    using (result = req.GetResponse())
                    {
                        reader = new StreamReader(result.GetResponseStream(), Encoding.GetEncoding("utf-8"));
                        rs = reader.ReadToEnd();
                        
                    }

                    return rs;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (responseStream != null)
                    {
                        responseStream.Close();
                        responseStream.Dispose();
                    }
                    if (result != null)
                    {
                        result.Close();
                    }
                }

            }
            return rs;
        }

        /// <summary>
        /// Sorts keys ordinally, concatenates each key with its value while skipping empty keys or
        /// values, and hashes the result with MD5Crypt.Encrypt. The ordinal order puts "id" before
        /// "shopName", because 'i' sorts before 's'.
        /// </summary>
        private static string SignRequest(IDictionary<string, string> parameters)
        {
            IDictionary<string, string> sortedParams = new System.Collections.Generic.SortedDictionary<string, string>(parameters, System.StringComparer.Ordinal);

            
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();
            StringBuilder query = new StringBuilder();

            if (dem != null)
            {
                while (dem.MoveNext())
                {
                    string key = dem.Current.Key;
                    string value = dem.Current.Value;
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        query.Append(key).Append(value);
                    }
                }
            }
            return Renrafen.CommonUtil.MD5Crypt.Encrypt(query.ToString());
            
        }

        
        /// <summary>
        /// Converts TaobaoTime to UTC and subtracts the Unix epoch. Convert.ToInt64 rounds the
        /// seconds to the nearest whole number (halves go to even), rather than truncating.
        /// </summary>
        private static string GetTimeStamp()
        {
            TimeSpan ts = Tool.ToolServer.Taobao.TaobaoTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(ts.TotalSeconds).ToString();
        }
    }
}
