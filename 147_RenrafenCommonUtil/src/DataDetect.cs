/*
 * Checks whether text has the shape of a URL or an email address, and whether a value fits an int.
 * IsValidUrl can also make a live GET request to the address.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 数据检测
    /// </summary>
    public static class DataDetect
    {
        /// <summary>
        /// 检测网址是否有效
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="checkOnline">是否还要请求这个网址，确认它能打开</param>
        /// <returns>格式正确（并且checkOnline时请求成功）返回true</returns>
        public static bool IsValidUrl(string url, bool checkOnline)
        {
            // The format check is left to UrlUtil.IsValidUrl; only an address it accepts is
            // requested.
            if (!UrlUtil.IsValidUrl(url))
            {
                return false;
            }
            if (!checkOnline)
            {
                return true;
            }
            try
            {
                HttpWebRequest request = UrlUtil.GetHttpWebRequest(url);
                request.Method = "GET";
                // 15 seconds.
                request.Timeout = 15000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // Only 200 counts; another success code such as 204 returns false, and error
                    // codes arrive as a WebException.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (WebException)
            {
                // Only WebException is caught; any other exception goes to the caller.
                return false;
            }
        }

        /// <summary>
        /// 是否是邮箱地址（如 name@example.com）
        /// </summary>
        public static bool IsEmail(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            return Regex.IsMatch(text.Trim(), @"^[\w.+-]+@[\w-]+(\.[\w-]+)+$");
        }

        /// <summary>
        /// 值是否是整数（int范围内）
        /// </summary>
        public static bool IsInt(object value)
        {
            if (value == null || value is DBNull)
            {
                return false;
            }
            int result;
            // The value is turned into invariant text first, so a double 3.0 ("3") passes, while
            // 3.5 or "2147483648" fails.
            return int.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
        }
    }
}
