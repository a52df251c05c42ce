/*
 * Supplies a cached TopContext, an app key plus a session key, for each Taobao shop, keyed by shop
 * id. GetTopContext first returns a cached context. Otherwise it decrypts the shop's stored auth
 * code and checks it with a live shop query, caching it and downloading base data when it works.
 * Failing that, it marks the shop as pending, starts a one-second WinForms timer on the UI thread
 * and waits up to 240 seconds. The timer tick runs ReGetAuthCode, which caches a valid context and
 * reports completion or an error that the waiting caller turns into an exception; the cache and
 * pending record are coordinated through _lockObj.
 */
namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    using System;
    using System.Collections.Generic;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Service.ToolServer.Taobao;
    using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
    using Top.Api.Response;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Renrafen.CommonUtil;
    using System.Web;
    using Top.Api.Request;
    using Renrafen.ToolBox.IPresenter;
    using Renrafen.ToolBox.DbEntity;
    using System.Windows.Forms;
    using Renrafen.ToolBox.IDao.ToolServer;
    using Renrafen.ToolBox.Service.Cache;

    /// <summary>
    /// 淘宝提供的接口查询类
    /// </summary>
    static class TopContexGetter
    {
        #region Field

        /// <summary>
        /// 是否已经初始化了,此淘宝接口必须在界面线程中去初始化
        /// </summary>
        static bool _isInitialed;

        /// <summary>
        /// Contexts by shop id; written only under _lockObj and never removed in this class, so a
        /// cached session key is reused for the life of the process.
        /// </summary>
        private static Dictionary<int, TopContext> _dicContext;

        /// <summary>
        ///定时1秒查库里是否有授权码了的定时器
        /// </summary>
        private static Timer _timer;

        static DateTime _lastResreshTime;

        /// <summary>
        /// The single authorization in progress, or null when none; created by GetContext, started
        /// by timer_Tick, finished by SetGetAuthCodeRs and cleared by the waiting caller.
        /// </summary>
        static CurrentGetContext _currentGetContext;

        static IShopDataDao _shopDataDao;

        private static object _lockObj = new object();
        #endregion
        #region ConstrutMethod

        /// <summary>
        /// Sets up the empty cache and resolves the shop DAO once, before the class is first used.
        /// </summary>
        static TopContexGetter()
        {
            _dicContext = new Dictionary<int, TopContext>();
            _lastResreshTime = DateTime.Now;
            _isInitialed = false;
            _currentGetContext = null;
            _shopDataDao = Common.ObjectGetter.GetDao<IShopDataDao>();
        }
        #endregion

        #region InitalMethod

        /// <summary>
        /// Double-checked under the lock so the timer is created and hooked only once; it is never
        /// stopped afterwards and keeps ticking every second.
        /// </summary>
        private static void Initial()
        {
            if (_isInitialed)
            {
                return;
            }
            object thisLock = _lockObj;
            lock (thisLock)
            {
                if (_isInitialed)
                {
                    return;
                }
                _timer = new Timer();
                _timer.Interval = 1 * 1000; //1s
                _timer.Tick += new EventHandler(timer_Tick);
                _timer.Enabled = true;
                _isInitialed =true;
            }
        }
        private delegate void InitialDelegate();
        /// <summary>
        /// The timer is a Windows Forms timer, which ticks through the message loop of the thread
        /// that created it, so its creation is marshalled to the UI thread through InvokeLabel;
        /// Invoke blocks until Initial has run.
        /// </summary>
        private static void InitialSafe()
        {
            //淘宝提供 的授权接口的WebBrower控件是在主窗体中的，子线程打开会出问题
            if (InvokeLabel.InvokeRequired)
            {
                InitialDelegate initialDelegate = Initial;
                InvokeLabel.Invoke(initialDelegate);
            }
            else
            {
                Initial();
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// 根据淘宝的授权码获取淘宝接口
        /// </summary>
        /// <param name="shop">网店</param>
        /// <returns></returns>
        internal static TopContext GetTopContext(Sys_shop shop)
        {
            // Shops with any Sysid other than 1 are rejected with an exception.
            if (shop.Sysid != 1)
            {
                throw new Exception("必须是淘宝网店，才能使用淘宝接口");
            }
            int shopId = shop.Id;
            // Read under the lock, so it cannot race with writers that hold _lockObj.
            lock (_lockObj)
            {
                TopContext cached;
                if (_dicContext.TryGetValue(shopId, out cached))
                {
                    return cached;
                }
            }
            // Decryption, validation by a network call and the base data download all run while
            // holding _lockObj, so other callers wanting a context wait for them.
            string authCode = shop.Authcode;
            if (!string.IsNullOrEmpty(authCode))
            {
                lock (_lockObj)
                {
                    string sessionKey = RijndaelCrypt.DecryptTo(authCode);
                    bool isVaild = SessionKeyIsValid(shop, sessionKey);
                    if (isVaild)
                    {
                        // Only the app key and the decrypted session key are filled; signature,
                        // user id and nick stay empty.
                        TopContext ret = CreateTopContext(TaobaoAppInfo.TbAppKey, sessionKey, null, null, null);
                        _dicContext[shopId] = ret;
                        TaobaoBaseDataService.Singleton().DownloadBaseData(shop);
                        return ret;
                    }
                }

            }
            //开始重新获取授权码
            InitialSafe();
            // Reached when the shop has no auth code or its key failed validation.
            return GetContext(shop);
        }

        /// <summary>
        /// A key counts as valid only when the check returns null or an empty string.
        /// </summary>
        private static bool SessionKeyIsValid(Sys_shop shop,string sessionKey)
        {
            string error = CheckTaobaoApp(shop, sessionKey);
            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Returns null on success and an error text otherwise. The text is the exception message
        /// when the call throws, or a fixed message for a null response. An error response gives
        /// its sub-error message, falling back to the main one. A wrong-account message is returned
        /// when no shop comes back for the nick.
        /// </summary>
        private static string CheckTaobaoApp(Sys_shop shop, string sessionKey)
        {
            DefaultTopClientExtend client = new DefaultTopClientExtend(TaobaoAppInfo.Top_Rest_Url, TaobaoAppInfo.TbAppKey, TaobaoAppInfo.TbAppSecret, sessionKey);
            ShopGetRequest req = new ShopGetRequest();
            req.Fields = "sid,cid,title,nick,desc,bulletin,pic_path,created,modified";
            // Username is trimmed before being sent; a null Username throws here, outside the try.
            req.Nick = shop.Username.Trim();
            ShopGetResponse rsp = null;
            try
            {
                rsp = client.Execute(req, sessionKey);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                return ex.Message;
            }
            if (rsp == null)
            {
                return "淘宝接口访问失败";
            }

            string error = null;
            string errorCode = string.Empty;
            if(rsp.IsError)
            {
                errorCode = rsp.ErrCode;
                if (!string.IsNullOrEmpty(rsp.SubErrMsg))
                {
                    error = rsp.SubErrMsg;
                }
                else
                {
                    error = rsp.ErrMsg;
                }
            }
            else
            {
                if (rsp.Shop == null)
                {
                    error = "淘宝账号输入错误，请输入正确的淘宝网店帐号";
                }
            }
            return error;
        }

        private static TopContext CreateTopContext(string appKey, string sessionKey, string signature, string userId, string userNick)
        {
            return new TopContext()
            {
                AppKey = appKey,
                SessionKey = sessionKey,
                Signature = signature,
                UserId = DataConvert.ToInt(userId),
                UserNick = userNick,
            };
        }

        /// <summary>
        /// 淘宝的获取授权码方法
        /// </summary>
        /// <param name="shop">网店</param>
        /// <returns></returns>
        private static TopContext GetContext(Sys_shop shop)
        {
            // A null shop gets an empty context without any authorization attempt.
            if (shop == null)
            {
                return CreateTopContext(null, null, null, null, null);
            }
            // Stays 0 when this call creates the pending record; it holds the pending shop's id
            // when a record already existed.
            int curentShopId = 0;
            #region 设置当前的操作
            //获取当前的操作
            if (_currentGetContext == null)
            {
                lock (_lockObj)
                {
                    if (_currentGetContext == null)
                    {
                        // HasSart false lets the next tick start authorization, and InExc true
                        // keeps the waiting loop running until a result arrives.
                        _currentGetContext = new CurrentGetContext() { Shop = shop, HasSart = false, Error = string.Empty, InExc = true };
                    }
                    else
                    {
                        curentShopId = _currentGetContext.Shop.Id;
                    }
                }
            }
            else
            {
                if (_currentGetContext.Shop != null)
                {
                    curentShopId = _currentGetContext.Shop.Id;
                }
            }
            #endregion
            // On the UI thread the wait runs through the progress bar helper with the shop id as
            // its argument; on other threads it blocks the calling thread directly.
            if (!InvokeLabel.InvokeRequired)
            {
                Common.ExcuteUseProgessBar.Excute("淘宝接口授权", new ExcuteDelegate(WaitAuthCodeGetFinish), new object[] { shop.Id });
            }
            else
            {
                WaitAuthCodeGetFinish(shop.Id);
            }
            // When another shop's authorization was pending, this call only waited for it to end;
            // after the wait clears that record, the recursive call lets this shop register its
            // own. For example, with shop 5 pending, a call for shop 7 waits until shop 5
            // finishes. The record is cleared because 7 differs from 5, and the second pass
            // creates the record for shop 7.
            if (curentShopId > 0 && shop.Id!=curentShopId)
            {
                return GetContext(shop);//等于0时可能上次获取的是商品,而当前的例外是订单
            }
            // Success is seen only through the cache: if no context was stored, an empty context
            // comes back instead of an exception.
            lock (_lockObj)
            {
                if (_dicContext.ContainsKey(shop.Id))
                {
                    return _dicContext[shop.Id];
                }
            }
            return CreateTopContext(null, null, null, null, null);
        }
        /// <summary>
        /// Adapter for the progress bar delegate: the first argument is taken as the shop id, and
        /// otherwise the pending shop's id or 0 is used.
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
        /// Polls the cache once a second, up to 240 tries, while a pending record is in progress;
        /// finding the shop's context returns at once and leaves the pending record as it is.
        /// </summary>
        private static void WaitAuthCodeGetFinish(int shopId)
        {
            if (!(shopId > 0))
            {
                return;
            }
            int interval = 0;
            while (interval < 240 && _currentGetContext != null && _currentGetContext.InExc)
            {
                lock (_lockObj)
                {
                    if (_dicContext.ContainsKey(shopId))
                    {
                        return;
                    }
                }
                interval++;
                System.Threading.Thread.Sleep(1 * 1000); //最大查询240秒
            }
            // After the loop any pending record is cleared. For the waiting shop itself, using all
            // 240 tries throws a timeout, and a recorded error throws with its text. A record for
            // another shop is dropped without an error.
            lock (_lockObj)
            {
                if (_currentGetContext != null)
                {
                    if (shopId == _currentGetContext.Shop.Id)
                    {
                        if (!(interval < 240))
                        {
                            _currentGetContext = null;
                            throw new Exception("淘宝接口授权超时");
                        }
                        if (_currentGetContext != null && !string.IsNullOrEmpty(_currentGetContext.Error))
                        {
                            string error = _currentGetContext.Error;
                            _currentGetContext = null;
                            throw new Exception("淘宝接口授权失败，" + error);
                        }
                        _currentGetContext = null;
                    }
                    else
                    {
                        _currentGetContext = null;
                    }
                }
            }
        }


        /// <summary>
        /// State of the pending authorization: HasSart makes the timer start it only once, InExc
        /// stays true until a result is set, and a non-empty Error marks failure.
        /// </summary>
        private class CurrentGetContext
        {
            private Sys_shop _shop;
            public Sys_shop Shop
            {
                get { return _shop; }
                set { _shop = value; }
            }
            private bool _inExc;
            public bool InExc
            {
                get { return _inExc; }
                set { _inExc = value; }
            }
            private bool _hasStart;
            public bool HasSart
            {
                get { return _hasStart; }
                set { _hasStart = value; }
            }
            private string _error;
            public string Error
            {
                get { return _error; }
                set { _error = value; }
            }
        }





        /// <summary>
        /// Runs on the UI thread each second and starts a pending authorization at most once; an
        /// exception from the start is stored as the record's error and ends the wait.
        /// </summary>
        static void timer_Tick(object sender, EventArgs e)
        {
            if (_currentGetContext != null && _currentGetContext.Shop != null && !_currentGetContext.HasSart)
            {
                _currentGetContext.HasSart = true;
                Sys_shop shop = _currentGetContext.Shop;
                try
                {
                    ReGetAuthCode(shop);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("启动淘宝接口授权失败", ex);
                    _currentGetContext.InExc = false;
                    _currentGetContext.Error = ex.Message;
                }
            }
        }





        /// <summary>
        /// Asks the shop presenter to edit the shop, then reloads the shop by id to read the auth
        /// code saved by that step. Under _lockObj, a valid key is cached and registered with the
        /// user service under the current login, and the base data download follows.
        /// </summary>
        private static void ReGetAuthCode(Sys_shop shop)
        {
            IShopTaobaoPresenter ssppOb = ObjectGetter.GetPresenter<IShopTaobaoPresenter>();
            if (!ssppOb.EditShop(shop))
            {
                SetGetAuthCodeRs(shop.Id, "授权码不正确");
                return;
            }
            int shopId = shop.Id;
            shop = ShopData.GetShopById(shop.Id);
            if (shop == null)
            {
                SetGetAuthCodeRs(shopId, "网店不存在");
                return;
            }
             string cAuthCode = shop.Authcode;
             if (!string.IsNullOrEmpty(cAuthCode))
             {
                 lock (_lockObj)
                 {
                     #region 开始继续执行
                     string sessionKey = RijndaelCrypt.DecryptTo(cAuthCode);
                     bool isVaild = SessionKeyIsValid(shop, sessionKey);
                     if (isVaild)
                     {
                         TopContext ret = CreateTopContext(TaobaoAppInfo.TbAppKey, sessionKey, null, null, null);
                         _dicContext[shop.Id] = ret;
                         Renrafen.ApiClient.Service.UserService.AddOrUpdateUserShop(CurrentLoginUser.Sequence, 1, shop.Username, shop.Name,
                             TaobaoAppInfo.TbAppKey, TaobaoAppInfo.TbAppSecret, null, shop.Authcode, 0, string.Empty);
                         //下载淘宝的商品分类,商品的运费模板设置
                         TaobaoBaseDataService.Singleton().DownloadBaseData(shop);
                     }
                     #endregion
                 }
             }
             // Reports completion with no error even when the code was missing or invalid; in that
             // case nothing was cached, so GetContext returns an empty context.
             SetGetAuthCodeRs(shop.Id, string.Empty);
        }

        /// <summary>
        /// Records the result only when it belongs to the pending shop; a result for any other shop
        /// is dropped.
        /// </summary>
        private static void SetGetAuthCodeRs(int shopId, string error)
        {
            if (_currentGetContext != null && _currentGetContext.Shop != null && shopId == _currentGetContext.Shop.Id)
            {
                _currentGetContext.Error = error;
                _currentGetContext.InExc = false;
            }
        }
        #endregion
    }
}
