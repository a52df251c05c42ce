/*
 * Sends GET, form POST and multipart POST requests and returns the response body as text. Every
 * request URL first goes through ResolveUrl, which points it at the platform server. That server
 * is read once from the appSettings entry named by SERVER_SETTING, or falls back to
 * DEFAULT_SERVER. GetWebRequest applies the shared settings, and GetResponseAsString decodes the
 * reply using the response's declared charset. BuildQuery is shared by the GET query string and
 * the form POST body.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace ObdeBex
{
    /// <summary>
    /// 网络工具类：发送GET/POST请求（POST可带文件），返回应答内容。
    /// 请求都发往平台服务器的地址（设置项 YouzanServer），原地址的路径和查询接在其后
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// 指定平台服务器地址的设置项（appSettings）
        /// </summary>
        public const string SERVER_SETTING = "YouzanServer";

        /// <summary>
        /// 没有设置时的平台服务器地址：本机
        /// </summary>
        public const string DEFAULT_SERVER = "http://127.0.0.1:8791/youzan";

        /// <summary>
        /// Static and therefore shared by every WebUtils instance. It is filled lazily on the first
        /// read of PlatformServer.
        /// </summary>
        private static string platformServer = null;

        private int _timeout = 100000;

        /// <summary>
        /// 平台服务器地址；第一次读取时从设置项读出，调用者也可以直接设置
        /// </summary>
        public static string PlatformServer
        {
            get
            {
                // Setting PlatformServer to null or empty makes the next read load the
                // configuration again.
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
                        setting = null;
                    }
                    // Both a missing entry and an unreadable configuration fall back to
                    // DEFAULT_SERVER, so this getter never returns null or empty.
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
        /// 请求超时时间（毫秒），默认100秒
        /// </summary>
        public int Timeout
        {
            get { return this._timeout; }
            set { this._timeout = value; }
        }

        /// <summary>
        /// 把平台地址换成平台服务器地址：平台服务器下的地址不变；其它http地址保留路径和查询；
        /// 不是http地址时（没有给出地址）用平台服务器地址本身
        /// </summary>
        public static string ResolveUrl(string url)
        {
            // TrimEnd drops a trailing slash, so joining the server with PathAndQuery, which
            // starts with "/", never produces a double slash.
            string server = PlatformServer.TrimEnd('/');
            // The comparison ignores case. A URL that already begins with the server text is
            // returned untouched, query included.
            if (!string.IsNullOrEmpty(url) && url.StartsWith(server, StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                // With server S, an absolute URL whose path and query is /api?x=1 becomes
                // S/api?x=1, and its original host and port are dropped.
                return server + uri.PathAndQuery;
            }
            // Null, relative and non-http(s) URLs all collapse to the bare server address.
            return server;
        }

        /// <summary>
        /// 执行HTTP POST请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="parameters">请求参数</param>
        /// <returns>HTTP响应</returns>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            HttpWebRequest req = GetWebRequest(url, "POST");
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

            // A null parameter set makes BuildQuery return an empty string, so an empty body is
            // posted.
            byte[] postData = Encoding.UTF8.GetBytes(BuildQuery(parameters));
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(postData, 0, postData.Length);
            }
            return GetResponseAsString(req);
        }

        /// <summary>
        /// 执行带文件上传的HTTP POST请求；没有文件时与普通POST相同
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="textParams">请求文本参数</param>
        /// <param name="fileParams">请求文件参数</param>
        /// <returns>HTTP响应</returns>
        public string DoPost(string url, IDictionary<string, string> textParams, IDictionary<string, IList<FileItem>> fileParams)
        {
            // 如果没有文件参数，则走普通POST请求
            if (fileParams == null || fileParams.Count == 0)
            {
                return DoPost(url, textParams);
            }

            // The boundary text comes from the current tick count in hex, and it must match the
            // one declared in ContentType.
            string boundary = DateTime.Now.Ticks.ToString("X"); // 随机分隔线
            HttpWebRequest req = GetWebRequest(url, "POST");
            req.ContentType = "multipart/form-data;charset=utf-8;boundary=" + boundary;

            using (Stream reqStream = req.GetRequestStream())
            {
                byte[] itemBoundaryBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "\r\n");
                byte[] endBoundaryBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");

                // 组装文本请求参数
                string textTemplate = "Content-Disposition:form-data;name=\"{0}\"\r\nContent-Type:text/plain\r\n\r\n{1}";
                // Every part begins with CRLF, --boundary and CRLF. The leading CRLF before the
                // first boundary counts as preamble, and each later one ends the previous part's
                // content.
                foreach (KeyValuePair<string, string> textParam in textParams)
                {
                    byte[] itemBytes = Encoding.UTF8.GetBytes(string.Format(textTemplate, textParam.Key, textParam.Value));
                    reqStream.Write(itemBoundaryBytes, 0, itemBoundaryBytes.Length);
                    reqStream.Write(itemBytes, 0, itemBytes.Length);
                }

                // 组装文件请求参数
                string fileTemplate = "Content-Disposition:form-data;name=\"{0}\";filename=\"{1}\"\r\nContent-Type:{2}\r\n\r\n";
                foreach (KeyValuePair<string, IList<FileItem>> fileParam in fileParams)
                {
                    foreach (FileItem fileItem in fileParam.Value)
                    {
                        byte[] content = fileItem.GetContent();
                        // Path.GetFileName strips directories, so only the bare file name goes
                        // into the filename field.
                        string fileName = Path.GetFileName(fileItem.GetFileName());
                        byte[] itemBytes = Encoding.UTF8.GetBytes(string.Format(fileTemplate, fileParam.Key, fileName, fileItem.GetMimeType()));
                        reqStream.Write(itemBoundaryBytes, 0, itemBoundaryBytes.Length);
                        reqStream.Write(itemBytes, 0, itemBytes.Length);
                        reqStream.Write(content, 0, content.Length);
                    }
                }
                // The closing --boundary-- marks the end of the body. It must come after the last
                // file's bytes and before the stream is closed.
                reqStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length);
            }
            return GetResponseAsString(req);
        }

        /// <summary>
        /// 执行HTTP GET请求
        /// </summary>
        /// <param name="url">请求地址</param>
        /// <param name="parameters">请求参数，可以为null</param>
        /// <returns>HTTP响应</returns>
        public string DoGet(string url, IDictionary<string, string> parameters)
        {
            if (parameters != null && parameters.Count > 0)
            {
                // Parameters are appended to an existing query string. For example, "a?x=1" with
                // {y:"2"} becomes "a?x=1&y=2". Without parameters the URL is used as given.
                url += (url.Contains("?") ? "&" : "?") + BuildQuery(parameters);
            }
            HttpWebRequest req = GetWebRequest(url, "GET");
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            return GetResponseAsString(req);
        }

        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(ResolveUrl(url));
            // With Expect100Continue off, the body is sent straight away instead of waiting for a
            // 100 Continue reply.
            req.ServicePoint.Expect100Continue = false;
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "ObdeBex";
            req.Timeout = this._timeout;
            return req;
        }

        /// <summary>
        /// 读出应答内容（按应答声明的字符集，没有时用UTF-8）
        /// </summary>
        private string GetResponseAsString(HttpWebRequest req)
        {
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            {
                Encoding encoding = Encoding.UTF8;
                // Encoding.GetEncoding throws ArgumentException for an unknown charset name, so an
                // unrecognised declared charset falls back to UTF-8.
                if (!string.IsNullOrEmpty(rsp.CharacterSet))
                {
                    try
                    {
                        encoding = Encoding.GetEncoding(rsp.CharacterSet);
                    }
                    catch (ArgumentException)
                    {
                        encoding = Encoding.UTF8;
                    }
                }
                using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), encoding))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 组装普通文本请求参数：name1=value1&amp;name2=value2，值经URL编码，空名称或空值的参数不加入
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            if (parameters == null)
            {
                return string.Empty;
            }
            bool hasParam = false;
            foreach (KeyValuePair<string, string> param in parameters)
            {
                // Entries with an empty key or value are skipped, and hasParam keeps a leading "&"
                // out. For example, {"a":"x y","b":"","c":"1"} gives "a=x+y&c=1", because
                // UrlEncode turns a space into "+".
                if (!string.IsNullOrEmpty(param.Key) && !string.IsNullOrEmpty(param.Value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(param.Key).Append("=").Append(HttpUtility.UrlEncode(param.Value, Encoding.UTF8));
                    hasParam = true;
                }
            }
            return postData.ToString();
        }
    }
}
