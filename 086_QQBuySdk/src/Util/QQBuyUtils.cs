/*
 * Signing, timestamp and encoding helpers shared by OpenApiOauth and WebUtils. SignRequest builds
 * a base string from the method, the encoded path and the encoded, sorted query, then signs it
 * with HMAC-SHA1. GetTimeStamp gives whole Unix seconds. Encode percent-encodes UTF-8 bytes and is
 * used both for the base string and for posted values, so signing and posting escape text the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace QQBuySdk.Util
{
    /// <summary>
    /// OAuth签名和时间戳
    /// </summary>
    public static class QQBuyUtils
    {
        /// <summary>
        /// OAuth签名：源串为 请求方法&amp;编码后的接口路径&amp;编码后的参数串
        /// （参数按名称排序，name=value 以 &amp; 连接，空值不参加），
        /// 以“应用密钥&amp;”为密钥做HMAC-SHA1，结果为Base64
        /// </summary>
        /// <param name="method">请求方法，如POST</param>
        /// <param name="path">接口路径，如 /item/batchModifySKUStock.xhtml</param>
        /// <param name="parameters">请求参数（不含sign）</param>
        /// <param name="appOAuthKey">应用的密钥</param>
        public static string SignRequest(string method, string path, IDictionary<string, string> parameters, string appOAuthKey)
        {
            // With ordinal order keys sort by character code, so uppercase sorts before lowercase
            // and "accessToken" comes before "appOAuthID" because 'c' < 'p'.
            SortedDictionary<string, string> sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (KeyValuePair<string, string> param in parameters)
            {
                if (!string.IsNullOrEmpty(param.Key) && !string.IsNullOrEmpty(param.Value))
                {
                    // Empty keys and values are skipped, the same rule QQBuyDictionary applies, so
                    // the signed set matches the posted set.
                    sorted[param.Key] = param.Value;
                }
            }
            StringBuilder query = new StringBuilder();
            foreach (KeyValuePair<string, string> param in sorted)
            {
                if (query.Length > 0)
                {
                    query.Append("&");
                }
                // Values are joined raw here; the whole query is encoded once below, so '&' and
                // '=' inside values end up as %26 and %3D.
                query.Append(param.Key).Append("=").Append(param.Value);
            }

            // Example: method "post", path /item/addSKU.xhtml and query a=1&b=2 give
            // POST&%2Fitem%2FaddSKU.xhtml&a%3D1%26b%3D2.
            string source = method.ToUpper() + "&" + Encode(path) + "&" + Encode(query.ToString());
            // The key is the app secret followed by "&"; a null secret signs with the key "&"
            // alone.
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes((appOAuthKey ?? string.Empty) + "&")))
            {
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(source)));
            }
        }

        /// <summary>
        /// 时间戳：1970-01-01 (UTC) 起的秒数
        /// </summary>
        public static string GetTimeStamp(DateTime time)
        {
            TimeSpan ts = time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A Local or Unspecified time is first converted to UTC, and the cast drops fractional
            // seconds.
            return ((long)ts.TotalSeconds).ToString();
        }

        /// <summary>
        /// RFC 3986 编码：字母、数字和 -._~ 不编码，其余按UTF-8字节编成 %XX（大写）
        /// </summary>
        public static string Encode(string value)
        {
            StringBuilder result = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value ?? string.Empty))
            {
                // Bytes of 0x80 and above fall outside every allowed range, so each non-ASCII
                // character is escaped byte by byte; for example, "é" (C3 A9) becomes %C3%A9.
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
                {
                    result.Append(c);
                }
                else
                {
                    // X2 gives two uppercase hex digits, so a space becomes %20, never '+'.
                    result.Append('%').Append(b.ToString("X2"));
                }
            }
            return result.ToString();
        }
    }
}
