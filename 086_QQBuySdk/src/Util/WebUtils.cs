/*
 * Posts form data to the platform server instead of the host named in the API address. ResolveUrl
 * keeps only the path of that address and appends it to PlatformServer. PlatformServer is read
 * once from appSettings, falls back to the local default, and is cached in a static field shared
 * by all instances. DoPost encodes each value, sends a UTF-8 form body and returns the response
 * text; any exception is passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace QQBuySdk.Util
{
    /// <summary>
    /// 发送请求：表单POST，返回应答内容。请求发往平台服务器（设置项 QQBuyServer），接口地址的路径接在其后
    /// </summary>
    public class WebUtils
    {
        /// <summary>
        /// 指定平台服务器地址的设置项（appSettings）
        /// </summary>
        public const string SERVER_SETTING = "QQBuyServer";

        /// <summary>
        /// 没有设置时的平台服务器地址：本机
        /// </summary>
        public const string DEFAULT_SERVER = "http://127.0.0.1:8791/qqbuy";

        private static string platformServer = null;

        /// <summary>
        /// 平台服务器地址；第一次读取时从设置项读出，调用者也可以直接设置
        /// </summary>
        public static string PlatformServer
        {
            get
            {
                // Empty counts as unset, so assigning null or "" makes the next read load the
                // setting again.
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
                        // A broken configuration is treated as having no setting, so the default
                        // server is used instead of an exception being thrown.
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
        /// 请求地址：平台服务器地址接上接口地址的路径
        /// </summary>
        public static string ResolveUrl(string apiUrl)
        {
            return PlatformServer.TrimEnd('/') + new Uri(apiUrl).AbsolutePath;
        }

        /// <summary>
        /// 执行HTTP POST请求（UTF-8表单，值按RFC 3986编码）
        /// </summary>
        public string DoPost(string url, IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            foreach (KeyValuePair<string, string> param in parameters)
            {
                if (postData.Length > 0)
                {
                    postData.Append("&");
                }
                // Keys are appended unencoded and only values go through Encode; the order of
                // pairs here does not affect the signature, which sorts its own copy.
                postData.Append(param.Key).Append("=").Append(QQBuyUtils.Encode(param.Value));
            }

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // Turning off Expect: 100-continue sends the body at once, without waiting for an
            // interim reply.
            req.ServicePoint.Expect100Continue = false;
            req.Method = "POST";
            // The timeout is 100000 ms, which is 100 seconds; when it runs out, a WebException is
            // thrown, and Execute turns it into an error body.
            req.Timeout = 100000;
            req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(postData.ToString());
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            // A non-success status makes GetResponse throw a WebException, so the caller gets only
            // the exception message and never the error page; the using blocks release the
            // response and its stream.
            using (HttpWebResponse rsp = (HttpWebResponse)req.GetResponse())
            using (StreamReader reader = new StreamReader(rsp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
