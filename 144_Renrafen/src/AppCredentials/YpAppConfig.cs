/*
 * Holds the app key and secret in static fields that start null; CreateYpToken in YpTokenCache
 * reads both for every token it builds.
 */
namespace AppCredentials {
    static class YpAppConfig {
        static string appKey;
        static string appSecret;

        internal static string AppKey() { return appKey; }
        internal static void SetAppKey(string value) { appKey = value; }
        internal static string AppSecret() { return appSecret; }
        internal static void SetAppSecret(string value) { appSecret = value; }
    }
}
