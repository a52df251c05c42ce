/*
 * Fetches a page with one blocking HttpWebRequest. For POST, Invoke moves the URL's query string
 * into a form body; it then sets the user agent, timeout, referer and cookies, writes the body and
 * reads the whole response with the given encoding. Any exception is logged and turned into an
 * empty string, including the WebException that GetResponse raises for HTTP error statuses.
 * Callers therefore cannot tell a failure from an empty page.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 读取网页：GET/POST，返回按给定编码读出的应答内容；失败时为空字符串
    /// </summary>
    public class CommonApiClient
    {
        private const string IEUserAgent = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";

        private const string OtherUserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.101 Safari/537.36";

        /// <summary>
        /// 读取网页
        /// </summary>
        /// <param name="url">网页地址(没有协议时按http)</param>
        /// <param name="encoding">应答的编码，null为UTF-8</param>
        /// <param name="method">GET或POST(POST时地址中的查询串作为表单内容)</param>
        /// <param name="isIE">以IE浏览器的身份请求</param>
        /// <param name="referer">来源页，可为空</param>
        /// <param name="cookies">随请求发送的Cookie，可为空；没有域的Cookie按请求的主机</param>
        public string Invoke(string url, Encoding encoding = null, string method = "GET", bool isIE = false, string referer = null, CookieCollection cookies = null)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            try
            {
                string postData = null;
                bool isPost = string.Equals(method, "POST", StringComparison.OrdinalIgnoreCase);
                if (isPost && url.IndexOf('?') > 0)
                {
                    postData = url.Substring(url.IndexOf('?') + 1);
                    url = url.Substring(0, url.IndexOf('?'));
                }
                HttpWebRequest request = UrlUtil.GetHttpWebRequest(url);
                request.Method = isPost ? "POST" : "GET";
                request.UserAgent = isIE ? IEUserAgent : OtherUserAgent;
                // The 30000 ms limit covers GetResponse and GetRequestStream.
                request.Timeout = 30000;
                if (!string.IsNullOrEmpty(referer))
                {
                    request.Referer = referer;
                }
                if (cookies != null)
                {
                    // A new container is created on every call, so cookies the server sets are not
                    // kept after this call returns.
                    request.CookieContainer = new CookieContainer();
                    foreach (Cookie cookie in cookies)
                    {
                        if (string.IsNullOrEmpty(cookie.Domain))
                        {
                            // CookieContainer.Add rejects a cookie without a domain, so the
                            // request host is filled in; this changes the caller's Cookie objects.
                            cookie.Domain = request.RequestUri.Host;
                        }
                        request.CookieContainer.Add(cookie);
                    }
                }
                if (isPost)
                {
                    // The body is already form-encoded text taken from the URL, so it is sent as
                    // UTF-8. The encoding parameter only controls how the response is decoded.
                    byte[] data = Encoding.UTF8.GetBytes(postData ?? string.Empty);
                    request.ContentType = "application/x-www-form-urlencoded";
                    request.ContentLength = data.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(data, 0, data.Length);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding ?? Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("读取网页" + url + "失败", ex);
                return string.Empty;
            }
        }
    }
}
