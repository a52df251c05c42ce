/*
 * Keeps one Paipai token per shop id in memory and, when a shop has none, builds one by decrypting
 * and checking the shop's stored auth code or, failing that, by running an interactive
 * re-authorization. GetToken is the entry point; a miss goes through LoginShop, which records the
 * shop in the shared loadState and then waits in WaitForLogin, polling once a second until the
 * state is no longer busy. Meanwhile a 200 ms Windows Forms timer, started once on the UI thread,
 * picks the state up in OnLoginTimerTick and runs AuthorizeShop, and CompleteLogin clears busy and
 * records any error. Only one shop login is pending at a time, and tokens and loadState are static
 * state shared by all callers.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Business;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace PaiPaiTokens
{
    static class ShopTokenCache
    {
        /// <summary>
        /// Progress record for the single pending login: busy stays true until CompleteLogin or a
        /// tick failure clears it, processed stops the timer from handling the same state twice,
        /// and a non-empty Error makes the waiter throw.
        /// </summary>
        private class TokenLoadState
        {
            private Renrafen.ToolBox.DbEntity.Sys_shop shop;
            public Renrafen.ToolBox.DbEntity.Sys_shop GetShop() { return shop; }
            public void SetShop(Renrafen.ToolBox.DbEntity.Sys_shop o) { shop = o; }
            private bool busy;
            public bool IsBusy() { return busy; }
            public void SetBusy(bool o) { busy = o; }
            private bool processed;
            public bool IsProcessed() { return processed; }
            public void SetProcessed(bool o) { processed = o; }
            private string error;
            public string Error
            {
                get { return error; }
                set { error = value; }
            }
        }

        private static bool timerStarted = false;
        /// <summary>
        /// Tokens keyed by Sys_shop Id; filled by GetToken, AuthorizeShop and the tick handler, and
        /// never removed here.
        /// </summary>
        private static Dictionary<int, PaiPaiToken> tokens = null;
        private static System.Windows.Forms.Timer loginTimer = null;
        private static DateTime createdTime = DateTime.Now;
        /// <summary>
        /// At most one pending login; LoginShop sets it, the timer consumes it, and WaitForLogin
        /// resets it to null.
        /// </summary>
        private static TokenLoadState loadState = null;
        private static App.ShopDao.IShopBaseDataDao shopDao = null;
        static ShopTokenCache()
        {
            tokens = new Dictionary<int, PaiPaiToken>();
            createdTime = DateTime.Now;
            timerStarted = false;
            loadState = null;
            shopDao = ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }

        private static object syncRoot = new object();
        private delegate void StartTimerDelegate();
        /// <summary>
        /// timerStarted makes this idempotent, so repeated cache misses do not attach more Tick
        /// handlers or create more timers.
        /// </summary>
        private static void StartTimer()
        {
            if (timerStarted)
                return;
            loginTimer = new System.Windows.Forms.Timer();
            loginTimer.Interval = 200;
            loginTimer.Tick += new EventHandler(OnLoginTimerTick);
            loginTimer.Enabled = true;
            timerStarted = true;
        }

        private static void EnsureTimer()
        {
            // A Windows Forms timer raises Tick on the thread that created it, so creation is
            // marshalled onto the thread that owns InvokeLabel.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                StartTimerDelegate o = new StartTimerDelegate(StartTimer);
                ToolServer.InvokeLabel.Invoke(o);
            }
            else
            {
                StartTimer();
            }
        }

        internal static PaiPaiToken GetToken(Renrafen.ToolBox.DbEntity.Sys_shop o)
        {
            // Only shops with Sysid 2 are served; any other value throws before the cache is
            // touched.
            if (o.Sysid != 2)
            {
                throw new Exception("shop不是拍拍的店铺");
            }
            int id = o.Id;
            // A cached token is returned as is, without being validated again.
            if (tokens.ContainsKey(id))
            {
                return tokens[id];
            }
            string authCode = o.Authcode;
            if (!String.IsNullOrEmpty(authCode))
            {
                // The lock serialises decrypt-and-validate with the same block in AuthorizeShop;
                // the cache check above runs outside it.
                lock (syncRoot)
                {
                    int code = 0;
                    string token = RijndaelCrypt.DecryptTo(authCode);
                    bool isLogin = ValidateToken(o.Username, token, out code);
                    // On success the token is cached and the shop is handed to the sync service; a
                    // failed check falls through to the interactive login below.
                    if (isLogin)
                    {
                        PaiPaiToken xe = CreateToken(o.Username, token);
                        tokens[id] = xe;
                        PaipaiShopSync.ShopSyncService.GetInstance().SyncShop(o);
                        return xe;
                    }
                }
            }
            EnsureTimer();
            return LoginShop(o);
        }

        /// <summary>
        /// Carries only the application credentials, with no Token or Uin, unlike CreateToken.
        /// </summary>
        internal static PaiPaiToken CreateDefaultToken()
        {
            PaiPaiToken ac = new PaiPaiToken();
            ac.AppOAuthID = ServiceSettings.LoginTokenProvider.GetServiceToken();
            ac.AppOAuthkey = ServiceSettings.LoginTokenProvider.GetServiceKey();
            return ac;
        }

        private static PaiPaiToken CreateToken(string o, string aa)
        {
            PaiPaiToken ab = new PaiPaiToken();
            ab.AppOAuthID = ServiceSettings.LoginTokenProvider.GetServiceToken();
            ab.AppOAuthkey = ServiceSettings.LoginTokenProvider.GetServiceKey();
            ab.Token = aa;
            // Uin is the shop's Username converted to a long.
            ab.Uin = DataConvert.ToLong(o);
            return ab;
        }

        /// <summary>
        /// Progress-bar callback: the first parameter is the shop id; without one it falls back to
        /// the pending state's shop, and an id of 0 makes WaitForLogin return at once.
        /// </summary>
        private static object WaitForLoginTask(params object[] parms)
        {
            if (parms != null && parms.Length > 0)
            {
                WaitForLogin(DataConvert.ToInt(parms[0]));
            }
            else
            {
                if (loadState != null && loadState.GetShop().Id > 0)
                {
                    WaitForLogin(loadState.GetShop().Id);
                }
                else
                {
                    WaitForLogin(0);
                }
            }
            return null;
        }

        private static void WaitForLogin(int o)
        {
            if (o <= 0)
            {
                return;
            }
            // ab counts one-second polls; once busy clears, 240 or more (about four minutes) is
            // treated as a timeout.
            int ab = 0;
            while (loadState != null && loadState.IsBusy())
            {
                ab++;
                System.Threading.Thread.Sleep(1000);
            }
            // The outcome is only checked when the pending state belongs to this shop; on every
            // path the state ends up null so the next LoginShop starts fresh.
            if (loadState != null && o == loadState.GetShop().Id)
            {
                if (ab >= 240)
                {
                    loadState = null;
                    throw new Exception("拍拍登陆超时，请检查网络重新登录");
                }
                else if (loadState != null && !String.IsNullOrEmpty(loadState.Error))
                {
                    string error = loadState.Error;
                    loadState = null;
                    throw new Exception("拍拍登陆不成功" + error);
                }
            }
            loadState = null;
        }

        private static PaiPaiToken LoginShop(Renrafen.ToolBox.DbEntity.Sys_shop o)
        {
            // p remembers the id of a login already pending for some shop when this call starts.
            int p = 0;
            // A new state is busy and unprocessed, so the next timer tick picks it up.
            if (loadState == null)
            {
                TokenLoadState o1 = new TokenLoadState();
                o1.SetShop(o);
                o1.SetProcessed(false);
                o1.Error = String.Empty;
                o1.SetBusy(true);
                loadState = o1;
            }
            else if (loadState.GetShop() != null)
            {
                p = loadState.GetShop().Id;
            }
            // On the UI thread the wait goes through the progress-bar helper with this shop id; on
            // other threads this thread blocks in WaitForLogin while the UI-thread timer does the
            // work.
            if (!ToolServer.InvokeLabel.InvokeRequired)
            {
                ExcuteUseProgessBar.Excute("正在登录拍拍店铺，请稍后...", new ExcuteDelegate(WaitForLoginTask), new object[] { o.Id });
            }
            else
            {
                WaitForLogin(o.Id);
            }
            // If the wait was for another shop's login, the state is now null, so recursing
            // creates a fresh state for this shop.
            if (p > 0 && o.Id != p)
            {
                return LoginShop(o);
            }
            else
            {
                if (tokens.ContainsKey(o.Id))
                {
                    return tokens[o.Id];
                }
                else
                {
                    // With no cached token the result carries the Uin but a null Token.
                    return CreateToken(o.Username, null);
                }
            }
        }

        private static void OnLoginTimerTick(object o, EventArgs aa)
        {
            // processed is set first so later ticks skip this state even while AuthorizeShop is
            // still running.
            if (loadState != null && loadState.GetShop() != null && !loadState.IsProcessed())
            {
                loadState.SetProcessed(true);
                Renrafen.ToolBox.DbEntity.Sys_shop shop = loadState.GetShop();
                try
                {
                    string username = shop.Username;
                    // A Username of paipaiAPI after trimming skips authorization, caches a token
                    // built from the fixed string below and completes with no error.
                    if (username.Trim() == "paipaiAPI")
                    {
                        PaiPaiToken pp = CreateToken(shop.Username, "795fc5e651c44f08b3d2803eec11ea01");
                        tokens[shop.Id] = pp;
                        CompleteLogin(shop.Id, null);
                        return;
                    }
                    AuthorizeShop(shop);
                }
                catch (Exception oe)
                {
                    Renrafen.CommonUtil.Log.WriteLog("拍拍登录报出异常", oe);
                    loadState.SetBusy(false);
                    loadState.Error = oe.Message;
                }
            }
        }

        private static void AuthorizeShop(Renrafen.ToolBox.DbEntity.Sys_shop o)
        {
            // Re-authorization goes through the Paipai shop edit presenter, used as an
            // IShopEditor.
            ShopEdit.Paipai.IShopEditPresenter presenter = ObjectGetter.GetPresenter<ShopEdit.Paipai.IShopEditPresenter>();
            Renrafen.ToolBox.DbEntity.Sys_shop sShop = o;
            // sShop is the caller's object, so Authcode is cleared on it before EditShop; the shop
            // is then reread so the new auth code comes from storage.
            sShop.Authcode = String.Empty;
            bool isAdd = ((App.ShopManagement.IShopEditor)presenter).EditShop(sShop);
            if (isAdd)
            {
                sShop = ToolServer.ShopData.GetShopById(sShop.Id);
                if (sShop == null)
                {
                    CompleteLogin(o.Id, "本地获取店铺权限为空");
                }
                else
                {
                    string authCode = sShop.Authcode;
                    if (!String.IsNullOrEmpty(authCode))
                    {
                        lock (syncRoot)
                        {
                            string token = RijndaelCrypt.DecryptTo(authCode);
                            int code = 0;
                            bool isLogin = ValidateToken(sShop.Username, token, out code);
                            if (isLogin)
                            {
                                PaiPaiToken xe = CreateToken(sShop.Username, token);
                                tokens[sShop.Id] = xe;
                                PaipaiShopSync.ShopSyncService.GetInstance().SyncShop(sShop);
                            }
                        }
                    }
                    // Completes with an empty error even when the reread auth code is missing or
                    // fails validation, so the waiter does not throw and LoginShop returns a token
                    // with a null Token.
                    CompleteLogin(sShop.Id, string.Empty);
                }
            }
            else
            {
                CompleteLogin(sShop.Id, "拍拍店铺更新数据库中的权限失败");
            }
        }

        /// <summary>
        /// Tests a token by requesting the user's detail info with it; the result is true unless
        /// the response reports an error or the call throws, and ab gets the response's ErrCode as
        /// an int, staying 0 otherwise.
        /// </summary>
        internal static bool ValidateToken(string o, string aa, out int ab)
        {
            ab = 0;
            PaiPaiToken tp = CreateToken(o, aa);
            bool ra = true;
            try
            {
                GetUserDetailInfoRequest request = new GetUserDetailInfoRequest(o);
                User business = new User();
                GetUserDetailInfoResponse response = business.GetUserDetailInfo(request, tp);
                if (response.IsError)
                {
                    ab = DataConvert.ToInt(response.ErrCode);
                    Renrafen.CommonUtil.Log.WriteLog("拍拍登录失败，参数异常，ErrCode：" + response.ErrCode + response.ErrMsg);
                    ra = false;
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e);
                ra = false;
            }
            return ra;
        }

        private static void CompleteLogin(int o, string aa)
        {
            // Ignored unless the id matches the pending shop, so a completion for another shop
            // cannot end the current wait.
            if (loadState != null && loadState.GetShop() != null && o == loadState.GetShop().Id)
            {
                loadState.Error = aa;
                loadState.SetBusy(false);
            }
        }
    }
}
