/*
 * Builds ShopClient instances for the TOP platform, either from fixed service credentials or for a
 * given shop with a session derived from its stored authorization. CreateClientForShop computes
 * one minute-based time key and hands it to BuildSessionHex, which appends it to the shop's
 * session key and encodes the result. It then passes both values to the client constructor. Each
 * call also resets and sets static flags on TaobaoSession.SessionFlags as a side effect.
 */
using System;
using System.Text;
using Renrafen.CommonUtil;
using System.Windows;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using ShopApi;

namespace ShopClients
{
    /// <summary>
    ///  用于TOP平台的类
    /// </summary>
    internal static partial class ClientFactory
    {
        public static ShopApi.ShopClient CreateDefaultClient(int shopId, bool refresh)
        {
            // Builds a client from the service configuration alone, with a null session.
            ShopClient client = new ShopClient(ServiceCredentials.ServiceConfig.GetDomainUrl(), ServiceCredentials.ServiceConfig.GetDecodedKey(), ServiceCredentials.ServiceConfig.GetDefaultValue(), null);
            return client;
        }

        public static ShopApi.ShopClient CreateShopClient(int shopId)
        {
            // Fixed choice: no forced refresh, not silent, and both the session and secondary
            // flags set.
            ShopApi.ShopClient client = CreateClientForShop(shopId, false, false, true, true);
            return client;
        }

        public static ShopApi.ShopClient CreateClientForShop(int shopId, bool refresh, bool silent, bool useSession, bool useSecondary)
        {
            string timeKey = BuildTimeKey();
            ShopApi.ShopClient client = null;
            // Cleared on every call before any shop lookup, so the flag never carries over from an
            // earlier call.
            TaobaoSession.SessionFlags.IsCustomSession = false;

            if (shopId > 0)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                // Only a found shop whose Sysid is 1 gets a session. Any other shop, or a shopId
                // of 0 or less, falls through to the session-less client below, and IsAuthorized
                // then keeps the value it last had.
                if (shop != null && shop.Sysid == 1)
                {
                    string sessionHex = BuildSessionHex(shop, refresh, silent, timeKey);

                    // Authorized means the shop has an auth code and its Awssecret begins with the
                    // configured prefix.
                    if ((!String.IsNullOrEmpty(shop.Authcode)) && ((shop.Awssecret).StartsWith(Resources2.StringTable.GetText2(28562))))
                    {
                        TaobaoSession.SessionFlags.IsAuthorized = true;
                    }
                    else
                    {
                        TaobaoSession.SessionFlags.IsAuthorized = false;
                    }

                    if (useSession)
                    {
                        if (useSecondary)
                        {
                            client = new ShopApi.ShopClient(Resources2.StringTable.GetText2(37880), TaobaoSession.SessionFlags.GetAppKey(), TaobaoSession.SessionFlags.GetAppSecret(), timeKey, sessionHex, true);
                        }
                        else
                        {
                            client = new ShopApi.ShopClient(Resources2.StringTable.GetText2(37880), TaobaoSession.SessionFlags.GetAppKey(), TaobaoSession.SessionFlags.GetAppSecret(), timeKey, sessionHex, true);
                        }
                    }
                    else
                    {
                        client = new ShopApi.ShopClient(Resources2.StringTable.GetText2(37880), TaobaoSession.SessionFlags.GetAppKey(), TaobaoSession.SessionFlags.GetAppSecret(), timeKey, sessionHex, true);
                    }
                }
            }
            // Fallback client with a null session that still carries the same time key.
            if (client == null)
            {
                if (useSession)
                {
                    client = new ShopApi.ShopClient(Resources2.StringTable.GetText2(37880), TaobaoSession.SessionFlags.GetAppKey(), TaobaoSession.SessionFlags.GetAppSecret(), timeKey, null, true);
                }
                else
                {
                    client = new ShopApi.ShopClient(Resources2.StringTable.GetText2(37880), TaobaoSession.SessionFlags.GetAppKey(), TaobaoSession.SessionFlags.GetAppSecret(), timeKey, null, true);
                }
            }

            return client;
        }

        private static string BuildTimeKey()
        {
            string prefix = Resources2.StringTable.GetText2(30408);
            string dayStart = ToolServer.Taobao.TaobaoTime.ToString(Resources2.StringTable.GetText2(30444)) + Resources2.StringTable.GetText2(30468);
            // DateTime.Parse uses the current culture and throws FormatException if the built
            // string cannot be read; nothing here catches it.
            DateTime start = DateTime.Parse(dayStart);
            TimeSpan elapsed = ToolServer.Taobao.TaobaoTime.Subtract(start);
            // TotalMinutes is a double, so the key can carry a fraction. For example, a start
            // 630.25 minutes before the current platform time gives the prefix followed by 630.25.
            return prefix + elapsed.TotalMinutes;
        }

        private static string BuildSessionHex(Sys_shop shop, bool refresh, bool silent, string timeKey)
        {
            string session = null;
            if (shop != null)
            {
                Renrafen.ToolBox.Business.Service.ToolServer.Taobao.TopContext context = ShopAuthorization.TaobaoSessionManager.GetTopContext(shop, refresh, silent);
                if (context != null)
                {
                    session = context.SessionKey;
                }
            }
            // With no shop or no context the session is null, and string concatenation treats null
            // as empty, so only the time key gets encoded.
            session = session + timeKey;
            session = Base16.Byte2HEX(Encoding.UTF8.GetBytes(session));
            return session;
        }
    }
}
