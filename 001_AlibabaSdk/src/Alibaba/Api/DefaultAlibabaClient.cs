/*
 * Executes a 1688 open-platform call. The request's own parameters are copied, a timestamp and an
 * optional access token are added, everything is signed with the app secret, and the form is
 * posted to the address built by WebUtils.ResolveUrl. The reply text, or the exception message if
 * the post fails, goes to AlibabaJsonParser, so a network failure still returns a typed response
 * object. The static TIME_SPAN shifts the local clock toward server time for every client in the
 * process.
 */
using System;
using System.Collections.Generic;
using Alibaba.Api.Parser;
using Alibaba.Api.Util;

namespace Alibaba.Api
{
    /// <summary>
    /// 1688 开放平台的默认客户端：给请求加上系统参数并签名，POST 到
    /// 服务地址/param2/1/cn.alibaba.open/API名称/AppKey，把JSON响应解析成响应对象
    /// </summary>
    public class DefaultAlibabaClient
    {
        /// <summary>
        /// 返回格式JSON
        /// </summary>
        public const string FORMAT_JSON = "json";

        /// <summary>
        /// API所在的命名空间和版本
        /// </summary>
        public const string API_PATH = "param2/1/cn.alibaba.open/";

        private string _serverUrl;
        private string _appKey;
        private string _appSecret;
        private string _format = FORMAT_JSON;
        private WebUtils webUtils;

        /// <summary>
        /// 本机时间与1688服务器时间之差，进程内所有客户端共用
        /// </summary>
        private static TimeSpan timespan = new TimeSpan(0, 0, 0, 0, 0);

        /// <summary>
        /// 时间差：本机时间减去服务器时间，由调用者按服务器时间设置
        /// </summary>
        public static TimeSpan TIME_SPAN
        {
            get { return timespan; }
            // Static, so setting it affects every later Execute call in the process, including
            // those made by other client instances.
            set { timespan = value; }
        }

        /// <summary>
        /// 初始化1688 SDK
        /// </summary>
        /// <param name="serverUrl">服务地址前缀，如 http://gw.open.1688.com/openapi/（发往设置项 AlibabaServer 指定的平台服务器）</param>
        /// <param name="appKey">应用程序的Key</param>
        /// <param name="appSecret">应用程序的Secret</param>
        public DefaultAlibabaClient(string serverUrl, string appKey, string appSecret)
        {
            this._serverUrl = serverUrl;
            this._appKey = appKey;
            this._appSecret = appSecret;
            this.webUtils = new WebUtils();
        }

        /// <summary>
        /// 初始化1688 SDK
        /// </summary>
        /// <param name="serverUrl">服务地址前缀</param>
        /// <param name="appKey">应用程序的Key</param>
        /// <param name="appSecret">应用程序的Secret</param>
        /// <param name="format">应答格式（只支持json，其它值也按json处理）</param>
        public DefaultAlibabaClient(string serverUrl, string appKey, string appSecret, string format)
            : this(serverUrl, appKey, appSecret)
        {
            this._format = format;
        }

        /// <summary>
        /// 执行API请求
        /// </summary>
        public T Execute<T>(IAlibabaRequest<T> request) where T : AlibabaResponse
        {
            return this.Execute<T>(request, null);
        }

        /// <summary>
        /// 执行API请求
        /// </summary>
        /// <param name="request">具体的Request</param>
        /// <param name="session">授权令牌access_token，不需要授权的接口为空</param>
        public T Execute<T>(IAlibabaRequest<T> request, string session) where T : AlibabaResponse
        {
            // Example: a local clock at 10:00:05 with a TIME_SPAN of five seconds sends 10:00:00
            // as the timestamp.
            return this.Execute<T>(request, session, DateTime.Now - TIME_SPAN);
        }

        /// <summary>
        /// 执行API请求
        /// </summary>
        /// <param name="request">具体的Request</param>
        /// <param name="session">授权令牌access_token，不需要授权的接口为空</param>
        /// <param name="timestamp">请求时间（服务器时间）</param>
        public T Execute<T>(IAlibabaRequest<T> request, string session, DateTime timestamp) where T : AlibabaResponse
        {
            // Copying into an AlibabaDictionary lets the next Adds drop a null session. If the
            // request already holds a key named like one of the system parameters, that Add throws
            // ArgumentException.
            AlibabaDictionary txtParams = new AlibabaDictionary(request.GetParameters());
            txtParams.Add("_aop_timestamp", AlibabaUtils.ToTimestamp(timestamp));
            txtParams.Add("access_token", session);

            // Example: offer.get with app key K gives param2/1/cn.alibaba.open/offer.get/K. This
            // same path is both signed and appended to the server address, so the two uses must
            // stay identical.
            string urlPath = API_PATH + request.GetApiName() + "/" + this._appKey;
            // 签名必须最后加入，签名覆盖上面的所有参数
            txtParams.Add("_aop_signature", AlibabaUtils.SignRequest(urlPath, txtParams, this._appSecret));

            string body;
            try
            {
                body = this.webUtils.DoPost(WebUtils.ResolveUrl(this._serverUrl, urlPath), txtParams);
            }
            catch (Exception ex)
            {
                // 网络异常的信息作为内容，解析成错误响应
                body = ex.Message;
            }

            // Non-JSON text, such as the exception message above, comes back as a status-500
            // response whose message is that text.
            IAlibabaParser<T> parser = new AlibabaJsonParser<T>();
            return parser.Parse(body);
        }
    }
}
