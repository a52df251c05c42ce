/*
 * Static helpers for a signed request: the HMAC-SHA1 signature over the path plus the sorted
 * parameters, and the millisecond timestamp.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Alibaba.Api.Util
{
    /// <summary>
    /// 1688 开放平台的签名和时间戳
    /// </summary>
    public static class AlibabaUtils
    {
        /// <summary>
        /// 签名：把每个参数的名称和值连成一串（空值不参加），按字典序排序后依次接在
        /// 地址路径（param2/1/cn.alibaba.open/API名称/AppKey）之后，以Secret为密钥做HMAC-SHA1，
        /// 结果为大写十六进制
        /// </summary>
        /// <param name="urlPath">地址路径</param>
        /// <param name="parameters">请求参数（不含_aop_signature）</param>
        /// <param name="appSecret">应用程序的Secret</param>
        public static string SignRequest(string urlPath, IDictionary<string, string> parameters, string appSecret)
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> param in parameters)
            {
                if (!string.IsNullOrEmpty(param.Key) && !string.IsNullOrEmpty(param.Value))
                {
                    // Key and value are joined with no separator before sorting, so the sort is on
                    // the joined text. Skipping empties here matches BuildQuery, which keeps the
                    // signed parameters and the sent parameters the same.
                    pairs.Add(param.Key + param.Value);
                }
            }
            // Ordinal comparison gives culture-independent order, in which uppercase letters sort
            // before lowercase, e.g. Z1 before a1.
            pairs.Sort(StringComparer.Ordinal);

            StringBuilder data = new StringBuilder(urlPath);
            foreach (string pair in pairs)
            {
                // Example: path p/x/K with parameters a=1 and b=2 signs the text p/x/Ka1b2.
                data.Append(pair);
            }

            byte[] hash;
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(appSecret ?? string.Empty)))
            {
                hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(data.ToString()));
            }
            StringBuilder result = new StringBuilder();
            foreach (byte b in hash)
            {
                // The 20 hash bytes become 40 uppercase hex characters.
                result.Append(b.ToString("X2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// 时间戳：1970-01-01 (UTC) 起的毫秒数
        /// </summary>
        public static string ToTimestamp(DateTime time)
        {
            // A Local or Unspecified time is converted to UTC first. One second after the epoch in
            // UTC yields "1000", and fractional milliseconds are truncated.
            TimeSpan ts = time.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return ((long)ts.TotalMilliseconds).ToString();
        }
    }
}
