/*
 * Builds PddShopClient instances for shops whose Sysid is 26, after loading the shop record and
 * getting its token. Both public methods go through RenewAccessToken, which returns the token kept
 * in the shop's Appkey. When Appkey is empty or renewal is forced, it first posts a form request,
 * parses the JSON reply with ParseTokenResponse and writes the shop back through the DAO. A static
 * flag and counter, guarded by two lock objects, let one thread send the token request while
 * threads arriving during it reload the shop instead.
 */
using System;
using System.Text;
using System.Threading;
using PddClientCore;

namespace ShopAppKeys
{
    internal static class ShopClientFactory
    {
		/// <summary>
		/// GetShopById creates this on first use, and both public methods call GetShopById before
		/// RenewAccessToken saves or reloads through it.
		/// </summary>
		private static ShopAccountContracts.IShopDao _shopManager = null;

        /// <summary>
        /// _slockService guards only regingNum; _slockBase serializes the shop load in CreateClient
        /// and the whole token request block.
        /// </summary>
        private static object _slockService = new object();
        private static object _slockBase = new object();

        /// <summary>
        /// reging marks that a token request has started; regingNum counts threads inside the
        /// renewal branch, and reging is cleared once that count is seen at zero.
        /// </summary>
        private static bool reging = false;
        private static int regingNum = 0;    

        /// <summary>
        /// 获取拼多多客户端
        /// </summary>
        /// <param name="shopId">指定店铺</param>
        /// <returns></returns>
        public static PddShopClient CreateClient(int shopId)
        {
            PddShopClient client = null;

            // An id of zero or below, a missing shop or any Sysid other than 26 yields null, so
            // callers must check the result.
            if (shopId > 0)
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shop = null;

                lock (_slockBase)
                {
                    shop = GetShopById(shopId);
                }

                if (shop != null && shop.Sysid == 26)
                {
                    var accessToken = GetShopAccessToken(shop);
                    // BackupServiceUrl, a resource string and ServiceUrl fill the base's
                    // serverUrl, appKey and appSecret positions, with the token last;
                    // CreateRefreshedClient passes the same values.
                    client = new PddShopClient(Renrafen.ToolBox.Business.Service.PddAppInfo.BackupServiceUrl, Resources2.StringTable.GetText2(48198), Renrafen.ToolBox.Business.Service.PddAppInfo.ServiceUrl, accessToken);
                }
            }

            return client;
        }

        /// <summary>
        /// 获取拼多多客户端
        /// </summary>
        /// <param name="shopId">指定店铺</param>
        /// <returns></returns>
        public static PddShopClient CreateRefreshedClient(int shopId, bool isRenew)
        {
            PddShopClient client = null;

            if (shopId > 0)
            {
                // Here the shop is loaded without taking _slockBase, and isRenew is passed on so
                // the request is sent even when a token is already stored.
                Renrafen.ToolBox.DbEntity.Sys_shop shop = GetShopById(shopId);
                if (shop != null && shop.Sysid == 26)
                {
                    var accessToken = RenewAccessToken(shop, isRenew);
                    client = new PddShopClient(Renrafen.ToolBox.Business.Service.PddAppInfo.BackupServiceUrl, Resources2.StringTable.GetText2(48198), Renrafen.ToolBox.Business.Service.PddAppInfo.ServiceUrl, accessToken);
                }
            }

            return client;
        }

        /// <summary>
        /// 刷新(如果需要，则)拼多多的AccessToken
        /// </summary>
        /// <param name="shop"></param>
        private static string GetShopAccessToken(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            return RenewAccessToken(shop, false);
        }

        /// <summary>
        /// 刷新(如果需要，则)拼多多的AccessToken
        /// </summary>
        /// <param name="shop"></param>
        private static string RenewAccessToken(Renrafen.ToolBox.DbEntity.Sys_shop shop, bool isRenew)
        {
            string refreshToken = null;

            if (shop == null)
            {
                var presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<PddShopContracts.ShopPresenter>();
                if (presenter.EditShop(shop))
                {
                    return shop.Appkey;
                }

                return refreshToken;
            }

            // With a stored token and no forced renewal, the stored Appkey is returned at once,
            // without any lock.
            if (string.IsNullOrEmpty(shop.Appkey) || isRenew)
            {
                lock (_slockService)
                {
                    regingNum++;
                }

                lock (_slockBase)
                {   
                    // Only a thread that finds reging false sends the request; a thread arriving
                    // while it is true skips it and reloads the shop from the DAO to pick up what
                    // the first thread saved.
                    if (!reging)
                    {
                        try
                        {
                            reging = true;

                            string url = Resources2.StringTable.GetText2(48198);
                            string key = Renrafen.ToolBox.Business.Service.PddAppInfo.ServiceUrl;             

                            // The form body joins resource fragments with the value also given to
                            // the client as appKey, the decrypted Appsecret and ServiceUrl;
                            // Appsecret is kept encrypted, which is why ParseTokenResponse
                            // encrypts the new value.
                            string param = Resources2.StringTable.GetText2(48352) + url + Resources2.StringTable.GetText2(48386) + Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Appsecret) + Resources2.StringTable.GetText2(48430) + key + Resources2.StringTable.GetText2(48534);

                            int i = 0;

                            System.Net.HttpWebRequest req = null;
                            System.Net.WebResponse wrs = null;
                            System.IO.Stream stream = null;
                            System.IO.StreamReader reader = null;

                            // 做3次异常处理
                            do
                            {
                                // Clearing these each pass makes the loop test see only this pass:
                                // wrs is set once a response arrives, so the loop repeats only
                                // after an exception before that, for at most four passes as ++i
                                // goes 1, 2, 3, then 4 and stops.
                                req = null;
                                wrs = null;
                                stream = null;
                                reader = null;

                                try
                                {
                                    string responseFromServer = string.Empty;

                                    int retryNum = 1;

                                    // Posts up to three times, stopping early on a non-empty reply
                                    // without the marker string and otherwise waiting one second;
                                    // after three misses the last reply is still parsed below if
                                    // non-empty.
                                    while (retryNum <= 3)
                                    {
                                        req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Resources2.StringTable.GetText2(48266));

                                        // 创建一个http请求
                                        req.Method = Resources2.StringTable.GetText2(48542);
                                        req.ContentType = Resources2.StringTable.GetText2(48554);
                                        byte[] tmpPostBytes = System.Text.Encoding.UTF8.GetBytes(param);

                                        // 输入参数
                                        {
                                            // 写入请求参数
                                            System.IO.Stream paramStream = req.GetRequestStream();
                                            paramStream.Write(tmpPostBytes, 0, tmpPostBytes.Length);
                                            paramStream.Close();
                                            paramStream.Dispose();
                                        }

                                        // 获取响应
                                        using (var wss = req.GetResponse())
                                        {
                                            wrs = wss;

                                            // 获取接口返回值
                                            reader = new System.IO.StreamReader(wss.GetResponseStream(), System.Text.Encoding.GetEncoding(Resources2.StringTable.GetText2(48590)));
                                            responseFromServer = reader.ReadToEnd();
                                        }

                                        if (!string.IsNullOrEmpty(responseFromServer) && responseFromServer.IndexOf(Resources2.StringTable.GetText2(48604)) < 0)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            retryNum++;
                                            System.Threading.Thread.Sleep(1000);
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(responseFromServer))
                                    {
                                        // A good parse saves the updated shop with
                                        // InsertOrUpdateShop; a rejected reply hands the shop to
                                        // the presenter's EditShop instead.
                                        var isok = ParseTokenResponse(responseFromServer, ref shop);
                                        if (isok)
                                        {
                                            _shopManager.InsertOrUpdateShop(shop);
                                        }
                                        else
                                        {
                                            var presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<PddShopContracts.ShopPresenter>();
                                            presenter.EditShop(shop);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors inside a pass are logged and swallowed, so the outer
                                    // catch only sees failures outside this block.
                                    Renrafen.CommonUtil.Log.WriteLog(ex);
                                }
                                finally
                                {
                                    if (reader != null)
                                    {
                                        reader.Close();
                                        reader.Dispose();
                                    }

                                    if (stream != null)
                                    {
                                        stream.Close();
                                        stream.Dispose();
                                    }

                                    if (wrs != null)
                                    {
                                        wrs.Close();
                                    }
                                }
                            } while (wrs == null && ++i <= 3);
                        }
                        catch (Exception ex)
                        {
                            // Reached when building the parameters fails, for example while
                            // decrypting Appsecret; the shop goes to the presenter's EditShop and
                            // the error is logged.
                            var presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<PddShopContracts.ShopPresenter>();
                            presenter.EditShop(shop);

                            Renrafen.CommonUtil.Log.WriteLog(Resources2.StringTable.GetText2(48622));
                            Renrafen.CommonUtil.Log.WriteLog(ex);
                        }
                    }
                    else
                    {
                        shop = _shopManager.GetShopById(shop.Id);
                    }
                }

                lock (_slockService)
                {
                    regingNum--;
                }
            }

            // This runs after this thread's decrement and outside both locks; the flag is reset
            // only when no thread is counted in the renewal branch, so a later call can request
            // again.
            if (regingNum == 0)
            {
                reging = false;
            }

            // The token is whatever Appkey now holds: newly parsed, reloaded by a waiting thread,
            // or the value stored before. refreshToken is never assigned, so an empty Appkey gives
            // null.
            if (!string.IsNullOrEmpty(shop.Appkey))
            {
                return shop.Appkey;
            }
            else
            {
                return refreshToken;
            }
        }

        /// <summary>
        /// Returns false and logs the value when the first looked-up member has a non-null child
        /// under the second key. Otherwise it copies each of the other two fields that is present
        /// into Appkey and, encrypted, into Appsecret, so a reply holding neither still returns
        /// true and leaves the shop unchanged.
        /// </summary>
        private static bool ParseTokenResponse(string responseFromServer, ref Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            bool isOk = true;

            // A top-level value that is not a JSON object makes this cast throw, and
            // RenewAccessToken's per-pass handler catches that.
            var result = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(responseFromServer);

            if (result[Resources2.StringTable.GetText2(48646)] != null)
            {
                if (((Newtonsoft.Json.Linq.JValue)result[Resources2.StringTable.GetText2(48646)][Resources2.StringTable.GetText2(48678)]) != null)
                {
                    Renrafen.CommonUtil.Log.WriteLog(Renrafen.CommonUtil.DataConvert.ToString(((Newtonsoft.Json.Linq.JValue)result[Resources2.StringTable.GetText2(48646)][Resources2.StringTable.GetText2(48678)]).Value));

                    isOk = false;
                }
            }

            if (isOk)
            {
                if (result[Resources2.StringTable.GetText2(46650)] != null)
                {
                    shop.Appkey = Renrafen.CommonUtil.DataConvert.ToString(((Newtonsoft.Json.Linq.JValue)result[Resources2.StringTable.GetText2(46650)]).Value);
                }

                if (result[Resources2.StringTable.GetText2(48700)] != null)
                {
                    shop.Appsecret = Renrafen.CommonUtil.RijndaelCrypt.EncryptTo(Renrafen.CommonUtil.DataConvert.ToString(((Newtonsoft.Json.Linq.JValue)result[Resources2.StringTable.GetText2(48700)]).Value));
                }
            }

            return isOk;
        }

        /// <summary>
        /// 获取指定店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private static Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            // The DAO is resolved once and kept in the static field, where RenewAccessToken later
            // uses it to save and reload shops.
            if (_shopManager == null)
            {
                _shopManager = Renrafen.ToolBox.Common.ObjectGetter.GetDao<ShopAccountContracts.IShopDao>();
            }

            Renrafen.ToolBox.DbEntity.Sys_shop shop = _shopManager.GetShopById(shopId);

            if(shop == null)
            {
                if (EditShopSettings(shop))
                {
                    return shop;
                }
            }

            return shop;
        }

        /// <summary>
        /// 保存店铺配置 = 设置成功返回true,否则返回false
        /// </summary>
        /// <param name="shop"></param>
        private static bool EditShopSettings(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // Returns the presenter's EditShop result as is; RenewAccessToken makes the same call
            // when a reply is rejected or setting up the request throws.
            var presenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<PddShopContracts.ShopPresenter>();
            return presenter.EditShop(shop);
        }
    }
}
