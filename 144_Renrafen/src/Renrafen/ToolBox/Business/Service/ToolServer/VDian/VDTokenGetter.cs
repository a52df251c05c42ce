/*
 * Resolves a decrypted auth token for a shop whose Sysid is 0x12 and keeps tokens in a per-shop
 * cache shared by all callers. GetAuthcode and GetChangeAuthcode both hold syncRoot while they
 * load the shop and call ResolveToken; GetChangeAuthcode first drops the shop's cache entry and
 * may replace its auth code. ResolveToken returns a cached token, or decrypts the stored code and
 * checks it with IsTokenValid, which probes the service through the shared client. When the code
 * is empty or fails the check, it asks for a shop edit and rereads the shop.
 */
namespace Renrafen.ToolBox.Business.Service.ToolServer.VDian
{
    using ShopAccountContracts;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using VdianSdk;
    using VdianSdk.Request.Product;
    using App.ShopManagement;
    using ShopEdit.VDian;
    using Resources2;

    public static class VDTokenGetter
    {
        private static IShopDao shopDao;
        private static object syncRoot;
        /// <summary>
        /// Written only after a successful shop edit; a token that passes IsTokenValid is returned
        /// without being stored, so later calls decrypt and probe it again.
        /// </summary>
        private static Dictionary<int, VDToken> tokenCache;
        private static DateTime lastRefreshTime;
        private static DefaultClient client;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static VDTokenGetter()
        {
            shopDao = null;
            syncRoot = new object();
            tokenCache = new Dictionary<int, VDToken>();
            lastRefreshTime = DateTime.Parse(Resources2.StringTable.GetText2(57266));
            client = new DefaultClient(Resources2.StringTable.GetText2(38604), App.Endpoints.EndpointSelector.GetHostName(), App.Endpoints.EndpointSelector.GetHostPath(), BuildTimeToken());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Sys_shop GetShop(int shopId)
        {
            if (shopDao == null)
            {
                // Lazily created; every shown call to GetShop happens under syncRoot, so these
                // methods do not race on it.
                shopDao = ObjectGetter.GetDao<IShopDao>();
            }
            return shopDao.GetShopById(shopId);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAuthcode(int shopId)
        {
            // The lock covers the DAO read, the network probe and any edit prompt, so one slow
            // shop blocks all other token requests.
            lock (syncRoot)
            {
                string str2 = string.Empty;
                Sys_shop shop = GetShop(shopId);
                // A missing shop or one with any other Sysid yields string.Empty.
                if ((shop != null) && (shop.Sysid == 0x12))
                {
                    str2 = ResolveToken(shop);
                }
                return str2;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetChangeAuthcode(int shopId)
        {
            string str = string.Empty;
            lock (syncRoot)
            {
                Sys_shop shop = GetShop(shopId);
                TimeSpan ts = DateTime.Now - lastRefreshTime;
                // Days or Hours above zero means at least an hour since the last refresh. At 59
                // minutes both are 0 and the code is kept; at 1 h 5 min Hours is 1 and the code is
                // replaced on this in-memory shop before ResolveToken reads it.
                if ((shop != null) && ((ts.Days > 0) || (ts.Hours > 0)))
                {
                    shop.Authcode = Resources2.StringTable.GetText2(57214);
                }
                if ((shop != null) && (shop.Sysid == 0x12))
                {
                    if ((tokenCache != null) && tokenCache.ContainsKey(shopId))
                    {
                        tokenCache.Remove(shopId);
                    }
                    str = ResolveToken(shop);
                    // Updated whenever a Sysid 0x12 shop was resolved, even if ResolveToken
                    // returned null.
                    lastRefreshTime = DateTime.Now;
                }
            }
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ResolveToken(Sys_shop shop)
        {
            string decryptOAuthToken = null;
            // With no auth code the edit prompt runs. On success the shop is reread from the DAO
            // and its code is decrypted and cached without a validity probe; otherwise null is
            // returned.
            if (string.IsNullOrEmpty(shop.Authcode))
            {
                IShopEditPresenter ease = ObjectGetter.GetPresenter<IShopEditPresenter>();
                if (ease.EditShop(shop))
                {
                    Sys_shop edited = GetShop(shop.Id);
                    decryptOAuthToken = RijndaelCrypt.DecryptTo(edited.Authcode);
                    VDToken token = new VDToken();
                    token.Token = decryptOAuthToken;
                    tokenCache[shop.Id] = token;
                }
                return decryptOAuthToken;
            }
            // A shop with an empty auth code was handled by the edit prompt above.
            if (!string.IsNullOrEmpty(shop.Authcode))
            {
                int shopId = shop.Id;
                if (tokenCache.ContainsKey(shopId))
                {
                    return tokenCache[shopId].Token;
                }
                decryptOAuthToken = RijndaelCrypt.DecryptTo(shop.Authcode);
                // If the probe fails and the edit is declined, the decrypted but failing token is
                // still returned.
                if (!IsTokenValid(decryptOAuthToken))
                {
                    IShopEditPresenter ease2 = ObjectGetter.GetPresenter<IShopEditPresenter>();
                    if (ease2.EditShop(shop))
                    {
                        Sys_shop shop2 = GetShop(shop.Id);
                        decryptOAuthToken = RijndaelCrypt.DecryptTo(shop2.Authcode);
                        VDToken token2 = new VDToken();
                        token2.Token = decryptOAuthToken;
                        tokenCache[shopId] = token2;
                    }
                }
            }
            return decryptOAuthToken;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTokenValid(string token)
        {
            bool flag = false;
            // An empty or null token returns false without a request.
            if (!string.IsNullOrEmpty(token))
            {
                VGetProductItemRequest request = new VGetProductItemRequest();
                request.ApiVersion = Resources2.StringTable.GetText2(38512);
                request.ItemId = Resources2.StringTable.GetText2(57228);
                var response = client.Execute<VdianSdk.Response.Product.VGetProductItemResponse>(request, token);
                if (((response != null) && (response.status != null)) && !response.IsError)
                {
                    flag = true;
                }
                // An error reply also counts as valid when its message contains a certain
                // string-table text; any other error, or a null response or status, gives false.
                if (((response != null) && (response.status != null)) && (response.IsError && response.status.ErrMsg.Contains(Resources2.StringTable.GetText2(57252))))
                {
                    flag = true;
                }
            }
            return flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildTimeToken()
        {
            string str = Resources2.StringTable.GetText2(30408);
            string dts = Taobao.TaobaoTime.ToString(Resources2.StringTable.GetText2(30444)) + Resources2.StringTable.GetText2(30468);
            DateTime dt = DateTime.Parse(dts);
            TimeSpan ts = Taobao.TaobaoTime.Subtract(dt);
            return (str + ts.TotalMinutes);
        }
    }
}
