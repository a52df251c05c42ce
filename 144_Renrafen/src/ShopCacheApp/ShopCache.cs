/*
 * Keeps one process-wide cache of QQ-buy shops keyed by shop id. A thread-pool timer periodically
 * checks each cached shop's stored token against the cooperator base-info API and only logs the
 * outcome. The token manager adds shops after a token is validated or obtained, and the static
 * constructor builds the instance that GetInstance returns.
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
using Renrafen.ApiClient.Service;

namespace ShopCacheApp
{
    internal class ShopCache
    {
        /// <summary>
        /// Last shop object cached per id; a later CacheShop for the same id replaces it.
        /// </summary>
        private Dictionary<int, Sys_shop> shops = null;
        private static ShopCache instance;
        private System.Threading.Timer checkTimer = null;


        private ShopCache()
        {
            shops = new Dictionary<int, Sys_shop>();
            // First check after 10 seconds, then every 600000 ms (ten minutes), on thread-pool
            // threads rather than the UI thread.
            checkTimer = new System.Threading.Timer(CheckTokens,
                new AutoResetEvent(false), 10000, 600000);
        }

        /// <summary>
        /// Nothing is removed or changed on failure: an error response logs its code and message,
        /// and a null response logs a separate message. Shops whose decrypted token is empty are
        /// skipped.
        /// </summary>
        private void CheckTokens(object state)
        {
            // One try wraps the whole loop, so an exception logs its message and ends that pass
            // for the remaining shops.
            try
            {
                foreach (KeyValuePair<int, Sys_shop> entry in shops)
                {
                    Sys_shop shop = entry.Value;
                    if (null == shop) { continue; }
                    string token = RijndaelCrypt.DecryptTo(shop.Authcode);
                    if (string.IsNullOrEmpty(token)) { continue; }
                    long cooperatorId = DataConvert.ToLong(shop.Username);
                    GetCooperatorBaseInfoRequest request = new GetCooperatorBaseInfoRequest();
                    request.CooperatorId = cooperatorId;
                    OpenApiOauth oauth = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth();
                    GetCooperatorBaseInfoResponse response = oauth.Execute<GetCooperatorBaseInfoResponse>(request, cooperatorId, token);
                    if (null != response)
                    {
                        if (response.IsError)
                        {
                            Log.WriteLog(Resources2.StringTable.GetText2(54584) + response.ErrorCode + response.ErrorMessage);
                        }
                    }
                    else { Log.WriteLog(Resources2.StringTable.GetText2(54614)); }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(Resources2.StringTable.GetText2(54584) + ex.Message);
            }
        }


        public void CacheShop(Sys_shop shop)
        {
            // Null shops are ignored.
            if (null == shop) { return; }
            shops[shop.Id] = shop;
        }


        public static ShopCache GetInstance() { return instance; }


        /// <summary>
        /// Creates the singleton, and with it the check timer, when the class is first used.
        /// </summary>
        static ShopCache()
        {
            instance = new ShopCache();
        }
    }
}
