/*
 * Keeps one verified TopContext per shop Id. When a shop's stored Authcode is missing or fails a
 * live shop lookup, it drives a save-and-reverify cycle through a UI-thread timer. GetTopContext
 * returns a cached context or decrypts and tests the Authcode; otherwise it makes sure the timer
 * exists, and GetShopContext registers a ShopRefreshState and waits up to four minutes. The timer
 * tick takes that state, saves the shop through the editor presenter, reloads it, retests and
 * caches the context, and StartHandleThread ends the wait with an error text. Waiters then clear
 * the state and throw on timeout or error, or return the cached or an empty context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;
using ShopApi;
using ServiceCredentials;
using TaobaoShopSync;



namespace ShopSession
{
    internal static class ShopSessionCache
    {

        /// <summary>
        /// Set once the timer exists and never reset in this class, so the timer is created at most
        /// once.
        /// </summary>
        private static bool IsHandling;
        /// <summary>
        /// Cache of verified contexts keyed by Sys_shop.Id; entries are added only after
        /// TestAccessToken succeeds and are never removed here.
        /// </summary>
        private static Dictionary<int, TopContext> ShopDictionary;
        private static Timer m_hTimer;
        private static DateTime _BeginTime;
        /// <summary>
        /// The single pending refresh request shared between waiters and the timer tick; only one
        /// shop is held at a time, and the waiter clears it once its wait ends.
        /// </summary>
        private static ShopRefreshState m_hParamHandle;
        private static App.ShopDao.IShopBaseDataDao m_hShopDao;

        /// <summary>
        /// Guards timer creation, creation and clearing of the pending state, and each token test
        /// together with its cache write.
        /// </summary>
        private static object locObj;

        static ShopSessionCache()
        {
            ShopDictionary = null;
            m_hTimer = null;
            m_hParamHandle = null;
            m_hShopDao = null;
            // The cache starts empty, so the first GetTopContext for each shop always goes through
            // the token test.
            ShopDictionary = new Dictionary<int, TopContext>();
            _BeginTime = DateTime.Now;
            IsHandling = false;
            m_hParamHandle = null;
            locObj = new object();
            m_hShopDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<App.ShopDao.IShopBaseDataDao>();
        }

        /// <summary>
        /// 创建定时器
        /// </summary>
        private static void CreateTimer()
        {
            // The first check avoids taking the lock once the timer exists; the second, inside the
            // lock, stops two concurrent callers from both creating a timer.
            if (IsHandling)
                return ;
            lock (locObj)
            {
                if(IsHandling)
                    return;
                m_hTimer = new Timer();
                // Ticks every 1000 ms. A Windows Forms timer raises Tick through the message loop
                // of the thread that created it, which is why CreateAsynAction marshals this call
                // to the UI thread.
                m_hTimer.Interval = 1000;
                m_hTimer.Tick += new EventHandler(m_hTimer_Tick);
                m_hTimer.Enabled = true;
                IsHandling = true;
            }
        }

        /// <summary>
        /// 创建定时器
        /// </summary>
        private static void CreateAsynAction()
        {
            // From any thread other than the one owning InvokeLabel, CreateTimer runs through a
            // synchronous Invoke on that control.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                RefreshCallback aa = new RefreshCallback(CreateTimer);

                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(aa);
            }
            else
            {
                CreateTimer();
            }
        }

        /// <summary>
        /// 得到淘宝应用的TopContext
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        internal static TopContext GetTopContext(Sys_shop shop)
        {
            // Any Sysid other than 1 throws, so only that shop type gets a context.
            if (shop.Sysid != 1)
            {
                throw new Exception("非淘宝店铺");
            }
            int shopId = shop.Id;
            // A cache hit returns without locking or testing the token again.
            if (ShopDictionary.ContainsKey(shopId) )
            {
                return ShopDictionary[shopId];
            }
            
            var authcode = shop.Authcode;

            if (!string.IsNullOrEmpty(authcode))
            {
                // Decrypting, testing and caching happen under the lock; a failed test or an empty
                // Authcode falls through to the timer-driven save below.
                lock (locObj)
                {
                    var session = RijndaelCrypt.DecryptTo(authcode);
                    bool flag = TestAccessToken(shop, session);
                    if (flag)
                    {

                        TopContext context = NewTopContext(AppKeyHelper.GetDecodedKey(), session, null, null, null);
                        ShopDictionary[shopId] = context;
                        ShopSyncService.GetInstance().AddShopAuthor(shop);
                        return context;
                    }
                }
            }
            
            // Starts the timer if needed, then blocks in GetShopContext until the tick has saved
            // and rechecked the shop, the wait times out, or an error is reported.
            CreateAsynAction();           
            return GetShopContext(shop);            
        }

        /// <summary>
        /// 验证连接
        /// </summary>
        /// <param name="shop">店铺信息</param>
        /// <param name="session">会话信息</param>
        /// <returns></returns>
        private static bool TestAccessToken(Sys_shop shop, string session)
        {
            var testRet = TestShop(shop,session);
            // TestShop returns null only when the reply had no error and contained a shop, so any
            // message means the session is treated as unusable.
            return string.IsNullOrEmpty(testRet);
        }

        /// <summary>
        /// 测试是否能用Session取得指定店铺信息
        /// </summary>
        /// <param name="shop">店铺信息</param>
        /// <param name="session">会话ID</param>
        /// <returns></returns>
        private static string TestShop(Sys_shop shop, string session)
        {
            var apiContext = new ShopClient(AppKeyHelper.GetDomainUrl(), AppKeyHelper.GetDecodedKey(), AppKeyHelper.GetDefaultValue(), session);
            var request = new ShopGetRequest();
            request.Fields = "sid,cid,title,nick,desc,pic_path,created,modified";
            request.Nick = shop.Username.Trim();

            ShopGetResponse response = null;
            try
            {
                // An exception from the call becomes the returned message, so a network failure
                // counts as a failed test instead of propagating.
                response = apiContext.Execute(request, session);
            }
            catch (Exception ErorMessage)
            {
                Renrafen.CommonUtil.Log.WriteLog(ErorMessage);
                return ErorMessage.Message;                
            }

            if (response == null)
            {
                return "无效响应";
            }

            String MessageResult = null;
            var errorCode = string.Empty;
            if (response.IsError)
            {
                errorCode = response.ErrCode;
                // SubErrMsg is returned when it is non-empty; otherwise ErrMsg is used.
                if (!string.IsNullOrEmpty(response.SubErrMsg))
                {
                    MessageResult = response.SubErrMsg;
                }
                else
                {
                    MessageResult = response.ErrMsg;
                }             
            }
            else
            {
                // A successful reply with no Shop still counts as a failure, with a fixed message.
                if (response.Shop == null)
                {
                    MessageResult = "未找到此店铺";
                }
            }
            return MessageResult;
        }

        /// <summary>
        /// 获取新令牌,若失败，返回空
        /// </summary>
        /// <param name="appkey">应用Appkey</param>
        /// <param name="sessionkey">会话ID</param>
        /// <param name="signature">签名信息</param>
        /// <param name="userId">用户ID</param>
        /// <param name="userNick">昵称</param>
        /// <returns></returns>
        private static TopContext NewTopContext(string appkey, string sessionkey, string signature, string userId, string userNick)
        {
            TopContext context = new TopContext();
            context.AppKey = appkey;
            context.SessionKey = sessionkey;
            context.Signature = signature;
            context.UserId = DataConvert.ToInt(userId);
            context.UserNick = userNick;
            return context;
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private static object UseProgressAction(params object[] parms)
        {
            // The progress-bar executor passes shop.Id as the only parameter. Without parameters,
            // the pending state's shop Id is used, and 0 makes DisplayParamToShow return at once.
            if (parms != null && parms.Length > 0)
            {
                DisplayParamToShow(DataConvert.ToInt(parms[0]));
            } 
            else 
            {
                if ((m_hParamHandle != null) && (m_hParamHandle.GetShop() != null)&& m_hParamHandle.GetShop().Id>0)
                {
                    DisplayParamToShow(m_hParamHandle.GetShop().Id);
                }
                else
                {
                    DisplayParamToShow(0);
                }
            }            
            return null;
        }

        /// <summary>
        /// 显示参数
        /// </summary>
        /// <param name="id"></param>
        private static void DisplayParamToShow(int id)
        {
            // 240 tries with a one-second sleep each gives the four-minute cap.
            const int defTryTimes = 120*2 ;
            
            if (id <= 0)
                return ;

            //最大等待4分钟
            var iLoop = 0;
            // The wait ends early when a context for this id has been cached, when the tick clears
            // the refreshing flag, or when the pending state is gone.
            while (iLoop < defTryTimes && (m_hParamHandle != null) && m_hParamHandle.IsRefreshing())
            {
                if (ShopDictionary.ContainsKey(id))
                {
                    return;
                }
                iLoop++;
                System.Threading.Thread.Sleep(1000);
            }

            //最终确定不同
            lock (locObj)
            {

                // The pending state is cleared here whatever the outcome, so the next
                // GetShopContext builds a new one. For the shop being waited on, reaching the try
                // limit throws a timeout, and a non-empty Error throws with that message; Error is
                // empty on a normal finish.
                if (m_hParamHandle != null && (id == m_hParamHandle.GetShop().Id))
                {
                    if (iLoop >= defTryTimes)
                    {
                        m_hParamHandle = null;
                        throw new Exception("数据保存发生超时");
                    }
                    else if ((m_hParamHandle != null)&&!string.IsNullOrEmpty(m_hParamHandle.Error))
                    {
                        var _Error = m_hParamHandle.Error;
                        m_hParamHandle = null;
                        throw new Exception("保存店铺授权发生异常:" + _Error);
                    }
                    m_hParamHandle = null;
                }
                else
                {
                    // A state that belongs to another shop is dropped too; GetShopContext then
                    // sees the shop mismatch and retries for its own shop.
                    m_hParamHandle = null;
                }
            }
        }

        /// <summary>
        /// 保存从服务器得益的数据
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private static TopContext GetShopContext(Sys_shop shop)
        {
            // A null shop gets an empty context instead of starting a refresh.
            if (shop == null)
            {
                return NewTopContext(null, null, null, null, null);
            }

            int shopId = 0;
            // Double-checked under the lock. The first caller records its shop as the pending
            // state, with refreshing on and done off, which is what the tick looks for. A caller
            // that finds a state already present records that state's shop Id instead.
            if (m_hParamHandle == null)
            {
                lock (locObj)
                {
                    if (m_hParamHandle == null)
                    {
                        ShopRefreshState pa = new ShopRefreshState();
                        pa.SetShop(shop);
                        pa.SetDone(false);
                        pa.Error = string.Empty;
                        pa.SetRefreshing(true);
                        m_hParamHandle = pa;
                    }
                    else
                    {
                        shopId = m_hParamHandle.GetShop().Id;
                    }
                }                              
            }
            else if (m_hParamHandle.GetShop() != null)
            {
                shopId = m_hParamHandle.GetShop().Id;
            }

            // On the UI thread, the wait runs through ExcuteUseProgessBar with UseProgressAction
            // and the shop Id; off the UI thread, the calling thread waits directly.
            if (!Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var info = "客户端正在获取您安装在本淘宝服务器的店铺数据...";
                Renrafen.ToolBox.Common.ExcuteDelegate _pro = new Renrafen.ToolBox.Common.ExcuteDelegate(UseProgressAction);
                object[] param = new object[1];
                param[0] = shop.Id;

                Renrafen.ToolBox.Common.ExcuteUseProgessBar.Excute(info, _pro, param);
            }
            else
            {
                DisplayParamToShow(shop.Id);
            }

            // Example: a state for shop 5 is pending when shop 7 asks. The wait for 7 ends when 5
            // finishes and the state is cleared; shopId is 5, so this call repeats and sets up a
            // state for 7.
            if ((shopId > 0) && (shop.Id != shopId))
            {
                return GetShopContext(shop);
            }

            if(ShopDictionary.ContainsKey(shop.Id))
            {
                return ShopDictionary[shop.Id];
            }

            // Reached when the save finished without error but no context was cached, for example
            // after a failed token test; callers then get a context with no keys.
            return NewTopContext(null, null, null, null, null);   
            
        }

        /// <summary>
        /// The parameterless signature lets CreateTimer be passed to Control.Invoke.
        /// </summary>
        private delegate void RefreshCallback();

        /// <summary>
        /// 定时器事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void m_hTimer_Tick(object sender, EventArgs e)
        {
            // Each tick acts only on a pending state not yet taken. Marking it done before
            // StartHandle keeps later ticks from handling the same shop again while it runs.
            if ((m_hParamHandle != null) && (m_hParamHandle.GetShop() != null && m_hParamHandle.IsDone() == false))
            {
                m_hParamHandle.SetDone(true);
                Sys_shop shop = m_hParamHandle.GetShop();
                try
                {
                    StartHandle(shop);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("SaveShopByServerView", ex);
                    // On failure, refreshing is cleared and the message stored, so the waiting
                    // DisplayParamToShow throws it.
                    m_hParamHandle.SetRefreshing(false);
                    m_hParamHandle.Error = ex.Message;
                }
            }
        }

        /// <summary>
        /// 保存店铺并重新验证授权
        /// </summary>
        /// <param name="shop">店铺信息</param>
        private static void StartHandle(Sys_shop shop)
        {
            var sysShopPre = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<App.AppGetting.ISortPresenter>();
            // EditShop saves the shop; on success the shop is reloaded by Id, so the Authcode
            // checked below is the stored one.
            var _result = ((App.ShopManagement.IShopEditor)sysShopPre).EditShop(shop);
            if (_result)
            {
                int shopId = shop.Id;
                shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
                if (shop == null)
                {
                    StartHandleThread(shopId, "店铺不存在与本地数据库");
                }
                else
                {
                    var authorCode = shop.Authcode;
                    if (!string.IsNullOrEmpty(authorCode))
                    {
                        // Same decrypt, test and cache sequence as in GetTopContext, plus
                        // registering the shop with the user service under the current login
                        // sequence.
                        lock (locObj)
                        {
                            var session = RijndaelCrypt.DecryptTo(authorCode);
                            bool flag = TestAccessToken(shop, session);
                            if (flag)
                            {
                                TopContext context = NewTopContext(AppKeyHelper.GetDecodedKey(), session, null, null, null);
                                ShopDictionary[shop.Id] = context;
                                Renrafen.ApiClient.Service.UserService.AddOrUpdateUserShop(Renrafen.ToolBox.Common.CurrentLoginUser.Sequence, 1, shop.Username, shop.Name, AppKeyHelper.GetDecodedKey(), AppKeyHelper.GetDefaultValue(), null, shop.Authcode, 0, string.Empty);

                                ShopSyncService.GetInstance().AddShopAuthor(shop);
                            }
                        }
                    }
                    // Reached whether or not the token test passed. With an empty error the waiter
                    // finishes without throwing, and GetShopContext decides from the cache.
                    StartHandleThread(shop.Id, string.Empty);
                }
            }
            else
            {
                StartHandleThread(shop.Id, "无法保存店铺");
            }
        }
        
        /// <summary>
        /// 结束等待并记录错误信息
        /// </summary>
        /// <param name="currShopId"></param>
        /// <param name="_Error"></param>
        private static void StartHandleThread(int currShopId, string _Error)
        {
            // Updates the state only if it still belongs to this shop; a state that was replaced
            // or cleared is left alone.
            if ((m_hParamHandle != null) && (m_hParamHandle.GetShop() != null)  && (currShopId == m_hParamHandle.GetShop().Id))
            {
                m_hParamHandle.Error = _Error;
                m_hParamHandle.SetRefreshing(false);
            }
            
        }
        /// <summary>
        /// 内部参数处理类
        /// </summary>
        private class ShopRefreshState
        {
            /// <summary>
            /// Refreshing true keeps waiters polling, done true means the tick has taken the
            /// request, and an empty Error after refreshing ends means the save succeeded.
            /// </summary>
            private Sys_shop sys_shop;
            private bool bIsRefreshing;
            private bool bIsDone;
            private string _ErrorCore;

            /// <summary>
            /// 获取Sys_Shop
            /// </summary>
            /// <returns></returns>
            public Sys_shop GetShop() { return sys_shop; }

            /// <summary>
            /// 设置Sys_Shop
            /// </summary>
            /// <param name="shop"></param>
            public void SetShop(Sys_shop shop) { sys_shop = shop; }

            /// <summary>
            /// 是否正在等待保存店铺授权
            /// </summary>
            /// <returns></returns>
            public bool IsRefreshing() { return bIsRefreshing; }

            /// <summary>
            /// 设置是否正在等待保存店铺授权
            /// </summary>
            /// <param name="value"></param>
            public void SetRefreshing(bool value) { bIsRefreshing = value; }

            /// <summary>
            /// 定时器是否已开始处理
            /// </summary>
            /// <returns></returns>
            public bool IsDone() { return bIsDone; }

            /// <summary>
            /// 设置定时器是否已开始处理
            /// </summary>
            /// <param name="value"></param>
            public void SetDone(bool value) { bIsDone = value; }

            /// <summary>
            /// 错误信息
            /// </summary>
            public string Error { get { return _ErrorCore; } set { _ErrorCore = value; } }

            
        }
    }
}
