using System;
using System.Globalization;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Service.Cache;

namespace TaobaoSession
{
    /// <summary>
    /// State shared by the Taobao session code (TaobaoSessionManager, ClientFactory,
    /// AutoAppShopPresenter) and the application credentials it signs with. The credentials are
    /// those of TaobaoAppInfo.
    /// </summary>
    internal static class SessionFlags
    {
        /// <summary>
        /// True when the client of the current shop was built on a session of the shop's own.
        /// </summary>
        public static bool IsCustomSession;

        /// <summary>
        /// True when the current shop holds an authorization code and a session record.
        /// </summary>
        public static bool IsAuthorized;

        /// <summary>
        /// Set while the application page of a manual authorization is loading again.
        /// </summary>
        public static bool IsLoopLoad;

        /// <summary>
        /// Set when a manual authorization succeeded.
        /// </summary>
        public static bool sccess;

        /// <summary>
        /// Reset before a session check builds its client.
        /// </summary>
        public static bool IsSessionChecked;

        /// <summary>
        /// True when the shop's session record is a JSON session ({"Session":...}).
        /// </summary>
        public static bool IsJsonSession;

        private static string timestamp = string.Empty;
        private static string number = string.Empty;
        private static readonly Random random = new Random();

        public static string GetAppKey()
        {
            return TaobaoAppInfo.TbAppKey;
        }

        public static string GetAppSecret()
        {
            return TaobaoAppInfo.TbAppSecret;
        }

        /// <summary>
        /// The application key, as the session checks name it.
        /// </summary>
        public static string GetSessionAppKey()
        {
            return GetAppKey();
        }

        /// <summary>
        /// The application secret, as the session checks name it.
        /// </summary>
        public static string GetSessionAppSecret()
        {
            return GetAppSecret();
        }

        /// <summary>
        /// A new timestamp (yyyyMMddHHmmss) for an authorization address; createSign signs it.
        /// </summary>
        public static string createTimestamp()
        {
            timestamp = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            return timestamp;
        }

        /// <summary>
        /// A new random number of eight digits for an authorization address; createSign signs it.
        /// </summary>
        public static string GenerateNumber()
        {
            lock (random)
            {
                number = random.Next(10000000, 100000000).ToString(CultureInfo.InvariantCulture);
            }
            return number;
        }

        /// <summary>
        /// The signature of the last timestamp and number: MD5 of secret, key, timestamp, number and
        /// secret, in upper-case hex.
        /// </summary>
        public static string createSign()
        {
            string secret = GetAppSecret();
            return MD5Crypt.Encrypt(secret + GetAppKey() + timestamp + number + secret);
        }
    }
}
