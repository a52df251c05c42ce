/*
 * Holds a service address, token and key in static fields shared by the whole process, each behind
 * a getter and setter pair. Nothing initializes them, so each getter returns null until its setter
 * runs and afterwards returns the value set last.
 */
namespace ServiceSettings
{
    /// <summary>
    /// 服务登录配置静态类
    /// </summary>
    internal static class LoginTokenProvider
    {
        /// <summary>
        /// 服务地址
        /// </summary>
        private static string _serviceAddress;
        /// <summary>
        /// 服务令牌
        /// </summary>
        private static string _serviceToken;
        /// <summary>
        /// 服务密钥
        /// </summary>
        private static string _serviceKey;

        internal static string GetServiceAddress()
        {
            return _serviceAddress;
        }

        /// <summary>
        /// Values are stored as given, with no check for null or empty text.
        /// </summary>
        internal static void SetServiceAddress(string value)
        {
            _serviceAddress = value;
        }

        internal static string GetServiceToken()
        {
            return _serviceToken;
        }

        internal static void SetServiceToken(string value)
        {
            _serviceToken = value;
        }

        internal static string GetServiceKey()
        {
            return _serviceKey;
        }

        internal static void SetServiceKey(string value)
        {
            _serviceKey = value;
        }
    }
}
