/*
 * Gives access to the app key and secret taken from MGJAppInfo, plus one process-wide access token
 * that any caller can set and read.
 */
using Renrafen.ToolBox.Business.Service.Cache;

namespace MgjApiAccess
{
    /// <summary>
    /// 蘑菇街应用的 AppKey/AppSecret（MGJAppInfo）和应用级的 AccessToken。
    /// </summary>
    internal static class MgjAppConfig
    {
        /// <summary>
        /// Static, so every caller in the process shares the same token, and the last
        /// SetAccessToken wins.
        /// </summary>
        private static string accessToken;

        internal static string GetAppKey()
        {
            return MGJAppInfo.MGJAppKey;
        }

        internal static string GetAppSecret()
        {
            return MGJAppInfo.MGJAppSecret;
        }

        /// <summary>
        /// Null until SetAccessToken runs.
        /// </summary>
        internal static string GetAccessToken()
        {
            return accessToken;
        }

        internal static void SetAccessToken(string value)
        {
            accessToken = value;
        }
    }
}
