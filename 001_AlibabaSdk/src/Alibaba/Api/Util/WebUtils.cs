/*
 * Sends form-encoded POSTs and builds their target address. ResolveUrl always takes its host from
 * the process-wide PlatformServer and keeps only the path of the caller's server address. DoPost
 * sends the UTF-8 form produced by BuildQuery and returns the reply text; any failure surfaces as
 * an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Alibaba.Api.Util
{
    /// <summary>
    /// 发送请求：表单POST，返回应答内容。请求发往平台服务器（设置项 AlibabaServer）
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// 指定平台服务器地址的设置项（appSettings）
        /// </summary>
        public const string SERVER_SETTING = "AlibabaServer";

        /// <summary>
        /// 没有设置时的平台服务器地址：本机
        /// </summary>
        public const string DEFAULT_SERVER = "http://127.0.0.1:8791/alibaba";

        /// <summary>
        /// Static and shared by all callers; a null or empty value means it has not been loaded
        /// yet.
        /// </summary>
        private static string platformServer = null;

        /// <summary>
        /// 平台服务器地址；第一次读取时从设置项读出，调用者也可以直接设置
        /// </summary>
        public static string PlatformServer
        {
            get
            {
                // A null or empty value, including one set by a caller, causes a fresh read from
                // appSettings on the next get.
                if (string.IsNullOrEmpty(platformServer))
                {
                    string setting = null;
                    try
                    {
                        NameValueCollection settings = ConfigurationManager.AppSettings;
                        setting = settings == null ? null : settings[SERVER_SETTING];
                    }
                    catch (ConfigurationErrorsException)
                    {
                        // A broken configuration file falls back to DEFAULT_SERVER instead of
                        // throwing.
                        setting = null;
                    }
                    platformServer = string.IsNullOrEmpty(setting) ? DEFAULT_SERVER : setting;
                }
                return platformServer;
            }
            set
            {
                platformServer = value;
            }
        }

        /// <summary>
        /// 请求地址：平台服务器地址，接上服务地址前缀的路径（如 /openapi/）和API路径；
        /// 服务地址前缀不是http地址时只接API路径
        /// </summary>
        public static string ResolveUrl(string serverUrl, string urlPath)
        {
            // Only PlatformServer supplies the scheme and host; the host of serverUrl is never
            // used.
            string url = PlatformServer.TrimEnd('/');
            Uri uri;
            if (Uri.TryCreate(serverUrl, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                string path = uri.AbsolutePath.TrimEnd('/');
                // The path is appended only once. With PlatformServer at DEFAULT_SERVER and a
                // serverUrl ending in /openapi/, the result is DEFAULT_SERVER plus /openapi/ plus
                // urlPath. A root-only serverUrl trims to an empty path, which EndsWith always
                // accepts, so nothing is added.
                if (!url.EndsWith(path, StringComparison.OrdinalIgnoreCase))
                {
                    url += path;
                }
            }
            return url + "/" + urlPath;
        }

        /// <summary>
        /// 执行HTTP POST请求（UTF-8表单）
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // Turning off Expect: 100-continue sends the body at once instead of waiting for an
            // interim reply from the server.
            req.ServicePoint.Expect100Continue = false;
            req.Method = "POST";
            req.KeepAlive = true;
            // Timeout is in milliseconds, so a call waits up to 100 seconds before throwing
            // WebException.
            req.Timeout = 100000;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

            byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(parameters));
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            // A non-success HTTP status makes GetResponse throw WebException, which the client
            // turns into an error body.
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 组装表单：name1=value1&amp;name2=value2，值经URL编码
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            foreach (KeyValuePair<string, string> param in parameters)
            {
                // Skips the same null or empty entries that SignRequest skips.
                if (string.IsNullOrEmpty(param.Key) || string.IsNullOrEmpty(param.Value))
                {
                    continue;
                }
                if (postData.Length > 0)
                {
                    postData.Append("&");
                }
                // Keys are written as they are and only values are encoded. HttpUtility.UrlEncode
                // turns a space into + and an ampersand into %26.
                postData.Append(param.Key).Append("=").Append(HttpUtility.UrlEncode(param.Value, Encoding.UTF8));
            }
            return postData.ToString();
        }
    }
}
