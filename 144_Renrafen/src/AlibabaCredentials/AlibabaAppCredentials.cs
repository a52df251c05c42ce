/*
 * Holds one app key and one app secret in static fields shared by the whole process; each getter
 * returns null until its setter runs, and a later set overwrites the earlier value.
 */
namespace AlibabaCredentials
{
    internal static class AlibabaAppCredentials
    {
        private static string appKey;
        private static string appSecret;

        internal static string GetAppKey()
        {
            return appKey;
        }

        internal static void SetAppKey(string value)
        {
            appKey = value;
        }

        internal static string GetAppSecret()
        {
            return appSecret;
        }

        internal static void SetAppSecret(string value)
        {
            appSecret = value;
        }
    }
}
