/*
 * Static helpers for URL strings: opening one through the shell, adding, replacing, removing and
 * reading query parameters, checking that a URL is an absolute http or https address, and building
 * an unsent HttpWebRequest. AddParmToUrl first calls RemoveParmFromUrl(url, name) so that a name
 * appears at most once, and then puts any '#' fragment back after the new parameter. Parameter
 * names are matched case-insensitively by regular expressions, with the name escaped so that
 * characters such as '.' match literally. Null or empty input comes back unchanged, or as empty or
 * false, instead of throwing, except in GetHttpWebRequest.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 网址工具
    /// </summary>
    public static class UrlUtil
    {
        /// <summary>
        /// 用默认浏览器打开网址
        /// </summary>
        /// <param name="url">网址</param>
        public static void OpenUrlUseDefaultBrowser(string url)
        {
            // For null or empty input nothing is started and nothing is logged.
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                // The URL is passed as the thing to start, so the shell decides which program
                // opens it; any failure is caught below, and callers never see an exception.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // A failure is only logged together with the URL, and the method then returns
                // normally.
                Log.WriteLog("打开网址失败：" + url, ex);
            }
        }

        /// <summary>
        /// 给网址加上一个时间参数，使浏览器不用缓存的页面
        /// </summary>
        /// <param name="url">网址</param>
        public static string AddParmToUrl(string url)
        {
            // Ticks change on every call, so each result differs and a cache keyed on the full URL
            // misses; an existing t parameter is replaced rather than repeated.
            return AddParmToUrl(url, "t", DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// 给网址加上一个参数；已有同名参数时替换它的值
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="parmName">参数名</param>
        /// <param name="parmValue">参数值（会被编码）</param>
        public static string AddParmToUrl(string url, string parmName, string parmValue)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            // Removing the old value first keeps the name unique: 'a.aspx?t=1&x=2' with t=5
            // becomes 'a.aspx?x=2' here and 'a.aspx?x=2&t=5' at the end.
            url = RemoveParmFromUrl(url, parmName);
            string fragment = string.Empty;
            // The fragment has to stay last, so it is cut off here and appended after the new
            // parameter: 'p?a=1#top' becomes 'p?a=1&t=5#top'.
            int fragIndex = url.IndexOf('#');
            if (fragIndex >= 0)
            {
                fragment = url.Substring(fragIndex);
                url = url.Substring(0, fragIndex);
            }
            // If the URL already ends in '?' or '&', no separator is added, so 'p?' gives 'p?t=5'
            // and not 'p?&t=5'.
            string sep = url.IndexOf('?') < 0 ? "?" : (url.EndsWith("?") || url.EndsWith("&") ? "" : "&");
            // Only the value is URL-encoded, with null treated as empty; the name is inserted as
            // given.
            return url + sep + parmName + "=" + HttpUtility.UrlEncode(parmValue ?? string.Empty) + fragment;
        }

        /// <summary>
        /// 去掉网址的所有参数（问号及其后面的部分）
        /// </summary>
        /// <param name="url">网址</param>
        public static string RemoveParmFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            // Everything from the first '?' is dropped, including a '#' fragment that follows the
            // query; a URL that has a fragment but no '?' comes back whole.
            int index = url.IndexOf('?');
            return index < 0 ? url : url.Substring(0, index);
        }

        /// <summary>
        /// 去掉网址中的一个参数
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="parmName">参数名（不区分大小写）</param>
        public static string RemoveParmFromUrl(string url, string parmName)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(parmName))
            {
                return url;
            }
            // A match starts at the '?' or '&' just before the name and runs to the end of the
            // value, which stops at '&' or '#', plus one following '&' if there is one. Because a
            // separator must come first, a longer name that ends in the same letters is left
            // alone: removing 't' leaves '?xt=1'.
            string result = Regex.Replace(url, @"([?&])" + Regex.Escape(parmName) + @"=[^&#]*(&?)", delegate(Match m)
            {
                // "?a=1&b=2" without a keeps "?b=2"; "x?a=1" becomes "x".
                return m.Groups[2].Value.Length > 0 ? m.Groups[1].Value : string.Empty;
            }, RegexOptions.IgnoreCase);
            // A separator left at the end is trimmed: 'p?t=1&' becomes 'p?' after the replace and
            // 'p' here.
            return result.EndsWith("?") || result.EndsWith("&") ? result.Substring(0, result.Length - 1) : result;
        }

        /// <summary>
        /// 取网址（或"a=1&amp;b=2"形式的文字）中一个参数的值
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="parmName">参数名（不区分大小写）</param>
        /// <returns>解码后的值；没有这个参数时返回空串</returns>
        public static string GetParmValueFromUrl(string url, string parmName)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(parmName))
            {
                return string.Empty;
            }
            // The name must start the text or follow '?', '&' or '#', so a bare 'a=1&b=2' string
            // can be searched too. The first match wins. Example: 'x?id=7&name=a%20b' with 'name'
            // gives 'a b'.
            Match m = Regex.Match(url, @"(?:^|[?&#])" + Regex.Escape(parmName) + @"=([^&#]*)", RegexOptions.IgnoreCase);
            return m.Success ? HttpUtility.UrlDecode(m.Groups[1].Value) : string.Empty;
        }

        /// <summary>
        /// 是否是有效的http/https网址
        /// </summary>
        /// <param name="url">网址</param>
        public static bool IsValidUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            Uri uri;
            // The text is trimmed first. Relative URLs fail TryCreate with UriKind.Absolute, and
            // absolute URLs with other schemes, such as ftp or file, fail the scheme test.
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// 创建网址的请求对象（不发送）；没有协议的网址加上http://
        /// </summary>
        /// <param name="url">网址</param>
        public static HttpWebRequest GetHttpWebRequest(string url)
        {
            // url must not be null here; it is trimmed before the scheme test.
            url = url.Trim();
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                url = "http://" + url;
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            // Only the request object is built; no connection is made until the caller asks for a
            // response.
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
            return request;
        }
    }
}
