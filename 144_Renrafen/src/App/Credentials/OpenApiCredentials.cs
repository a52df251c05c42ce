/*
 * Keeps the open API's app key and secret in process-wide static fields; set both before the API
 * client holder first builds its client, which reads them only then.
 */
namespace App.Credentials
{
    /// <summary>
    /// 保存QQ510应用的AppKey和AppSecret。
    /// </summary>
    static class OpenApiCredentials
    {
        static string appKey;
        static string appSecret;
        internal static string GetAppKey()
        {
            return appKey;
        }
        /// <summary>
        /// No check is made, so a null or empty key is stored as given.
        /// </summary>
        internal static void SetAppKey(string o)
        {
            appKey = o;
        }
        internal static string GetAppSecret()
        {
            return appSecret;
        }
        internal static void SetAppSecret(string o)
        {
            appSecret = o;
        }
    }

}
