using Renrafen.ToolBox.Business.Service.Cache;

namespace MgjCredentials
{
    /// <summary>
    /// 蘑菇街（及蘑菇街小店）应用的 AppKey/AppSecret，取自 MGJAppInfo（旧版的店铺窗体也从那里读）。
    /// GetAuthAppKey and GetAuthAppSecret are the same two values, as the authorization form calls them.
    /// </summary>
    internal static class MgjAppCredentials
    {
        internal static string GetAppKey()
        {
            return MGJAppInfo.MGJAppKey;
        }

        internal static string GetAppSecret()
        {
            return MGJAppInfo.MGJAppSecret;
        }

        /// <summary>
        /// OAuth client_id: the app key.
        /// </summary>
        internal static string GetClientId()
        {
            return GetAppKey();
        }

        /// <summary>
        /// OAuth client_secret: the app secret.
        /// </summary>
        internal static string GetClientSecret()
        {
            return GetAppSecret();
        }

        /// <summary>
        /// 蘑菇街的系统编号（店铺 Sysid 20），授权页的 sysId 参数。
        /// </summary>
        internal static string GetSystemId()
        {
            return "20";
        }

        internal static string GetAuthAppKey()
        {
            return GetAppKey();
        }

        internal static string GetAuthAppSecret()
        {
            return GetAppSecret();
        }
    }
}
