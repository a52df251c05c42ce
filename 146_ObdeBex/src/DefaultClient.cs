/*
 * Sends signed API calls over HTTP and parses the replies into typed response objects. Each
 * Execute overload funnels into DoExecute, which merges the request's business parameters with
 * system parameters and signs them with the app secret. It then posts them, with files for upload
 * requests, falls back or retries when the body carries known connection-failure or SKU text, and
 * hands the body to a JSON parser. A static time offset is fetched lazily from a remote clock and
 * shared by every instance, and GetTime uses it to report server-aligned epoch milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using ObdeBex.Parser;
using ObdeBex.Response;

namespace ObdeBex
{
    /// <summary>
    /// 默认客户端
    /// </summary>
    public class DefaultClient : IClient
    {
        /// <summary>
        /// 返回格式JSON
        /// </summary>
        public const string FORMAT_JSON = "json";

        private string _serverUrl;
        private string _appKey;
        private string _appSecret;
        private string _format = FORMAT_JSON;
        /// <summary>
        /// Shared by all instances; each constructor overwrites it, so the time fetch uses the key
        /// of the most recently constructed client.
        /// </summary>
        private static string appkey;
        private HttpBase _httpBase;
        private WebUtils webUtils;

        /// <summary>
        /// Local time minus remote time; zero until a fetch succeeds or a value is set.
        /// </summary>
        private static TimeSpan timespan = new TimeSpan(0, 0, 0, 0, 0);
        /// <summary>
        /// Set only after a successful fetch, so a getter call where every attempt fails leaves it
        /// false and the next get tries again.
        /// </summary>
        private static bool timeIntial = false;

        /// <summary>
        /// 时间差
        /// </summary>
        public static TimeSpan TIME_SPAN
        {
            set
            {
                // Setting does not mark the offset as fetched, so a value set before any
                // successful fetch is replaced on the next get.
                timespan = value;
            }
            get
            {
                if (!timeIntial)
                {
                    int i = 0;
                    // Up to five attempts; every exception is swallowed, and if all attempts fail
                    // the current offset (zero at start) is returned.
                    while (i++ < 5)
                    {
                        try
                        {
                            string QUERY_ITEM_GLOBAL = "http://gw.open.1688.com/openapi/jsonp2/1/system/currentTime/";
                            if (!string.IsNullOrEmpty(appkey))
                            {
                                QUERY_ITEM_GLOBAL += appkey;
                            }
                            else
                            {
                                QUERY_ITEM_GLOBAL += "YOUR_APP_KEY";
                            }
                            WebUtils http = new WebUtils();
                            string time = http.DoGet(QUERY_ITEM_GLOBAL, null);
                            // Skipping two characters past '(' drops the parenthesis and the
                            // character after it; the next cut keeps everything before the first
                            // '+', which must match yyyyMMddHHmmssfff exactly or ParseExact throws
                            // and the loop tries again.
                            time = time.Substring(time.IndexOf('(') + 2);
                            time = time.Substring(0, time.IndexOf('+'));
                            DateTime dt = DateTime.ParseExact(time, "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture);
                            // Positive when the local clock is ahead; AliTime subtracts it to
                            // estimate remote time.
                            DefaultClient.timespan = DateTime.Now - dt;
                            timeIntial = true;
                            break;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                return timespan;
            }
        }

        /// <summary>
        /// 初始化1688 SDK
        /// </summary>
        /// <param name="serverUrl">Rest服务所在的URL前缀，比如淘宝的生产环境服务请求地址前缀是：http://gw.api.taobao.com/router/rest</param>
        /// <param name="appKey">应用程序的Key</param>
        /// <param name="appSecret">应用程序的Secret</param>
        public DefaultClient(string serverUrl, string appKey, string appSecret)
        {
            this._serverUrl = serverUrl;
            this._appKey = appKey;
            this._appSecret = appSecret;
            DefaultClient.appkey = appKey;
            webUtils= new WebUtils();
        }

        /// <summary>
        /// 初始化1688 SDK
        /// </summary>
        /// <param name="serverUrl">Rest服务所在的URL前缀，比如淘宝的生产环境服务请求地址前缀是：http://gw.api.taobao.com/router/rest</param>
        /// <param name="appKey">应用程序的Key</param>
        /// <param name="appSecret">应用程序的Secret</param>
        /// <param name="format">应答格式 可选值有json、xml</param>
        public DefaultClient(string serverUrl, string appKey, string appSecret, string format):this(serverUrl,appKey,appSecret){
            this._format = format;
        }

        /// <summary>
        /// 执行API请求
        /// </summary>
        /// <typeparam name="T">领域对象</typeparam>
        /// <param name="request">具体的Request</param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request) where T : MResponse
        {
            return this.Execute<T>(request, null);
        }
        /// <summary>
        /// 构造请求并获取response的方法
        /// </summary>
        /// <typeparam name="T">领域对象</typeparam>
        /// <param name="request">具体的Request</param>
        /// <param name="session">会话SessionKey,对于taobao可为空(废弃)</param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, string session) where T : MResponse
        {
            return this.Execute<T>(request, session, System.DateTime.Now);
        }
        /// <summary>
        /// 构造请求并获取response的方法
        /// </summary>
        /// <typeparam name="T">领域对象</typeparam>
        /// <param name="request">具体的Request</param>
        /// <param name="session">会话SessionKey,对于taobao可为空(废弃)</param>
        /// <param name="timestamp">时间戳</param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, string session, DateTime timestamp) where T : MResponse
        {
            return this.DoExecute<T>(request, session, timestamp);
        }

        /// <summary>
        /// Order matters: every system parameter, plus access_token when a session is given, must
        /// be in txtParams before the sign is computed, because SignRequest signs the dictionary as
        /// it stands and anything added later would be unsigned.
        /// </summary>
        private T DoExecute<T>(IRequest<T> request, string session, DateTime timestamp) where T : MResponse
        {
            #region api 系统参数设置
            MDictionary txtParams = new MDictionary(request.GetBusinessParams());
            txtParams.Add("method", request.GetApiName());
            txtParams.Add("v", request.GetApiVsersion());
            txtParams.Add("format", FORMAT_JSON);
            // The timestamp sent comes from the local clock at call time, formatted to the second.
            txtParams.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            #endregion

            // A null or empty session adds no access_token, so the call goes out without it.
            if (!string.IsNullOrEmpty(session)) txtParams.Add("access_token", session);
            txtParams.Add("app_id", this._appKey);
            txtParams.Add("sign_method", "md5");
            txtParams.Add("sign", MUtils.SignRequest(txtParams, this._appSecret, true));
            IDictionary<string, IList<FileItem>> fileParams = null;
            string url = this._serverUrl;
            // Starts at 1; RetryWebDoPost increments it before checking and only re-posts while it
            // is at most 3, so the retry chain makes at most two extra posts.
            int retryCount = 1;
            string body = string.Empty;
            try
            {
                // Upload requests post multipart data with the cleaned file parameters; a body
                // containing the SKU marker text goes to RetryWebDoPost, which re-posts only if
                // that body also holds a connection-failure marker.
                if (request is IUploadRequest<T>)
                {
                    IUploadRequest<T> uRequest = (IUploadRequest<T>)request;
                    fileParams = MUtils.CleanupDictionary(uRequest.GetFileParameters());
                    body = webUtils.DoPost(url, txtParams, fileParams);
                    if (body.Contains("Sku应该给"))
                    {
                        this.RetryWebDoPost(url, ref body, fileParams, txtParams, ref retryCount);
                    }
                }
                else
                {
                    body = webUtils.DoPost(url, txtParams);
                    // On a connection-failure marker or a 403 in the body, waits one second and
                    // retries once as a GET with the same signed parameters.
                    if (!string.IsNullOrEmpty(body) && (body.IndexOf("基础连接已经关闭") >= 0 || body.IndexOf("接收时发生错误") >= 0 || body.IndexOf("您的主机中的软件中止了一个已建立的连接") >= 0 || body.IndexOf("(403)") >= 0))
                    {
                        System.Threading.Thread.Sleep(1000);
                        body = webUtils.DoGet(url, txtParams);
                    }
                    // A 400 reply is replaced by a fixed JSON envelope with status code 400, so
                    // the parser still yields a response object instead of meeting plain text.
                    if (body.IndexOf("远程服务器返回错误: (400) 错误的请求") >= 0)
                    {
                        body="{\"InvokeStartTime\":\"20141128115019178+0800\",\"InvokeCostTime\":-1,\"Status\":{\"Code\":400,\"Message\":\"远程服务器返回错误: (400) 错误的请求\"},\"Responses\":[{\"Status\":{\"Code\":400,\"Message\":\"远程服务器返回错误: (400) 错误的请求\"},\"Exception\":\"一般情况下，是时间参数设置错误导致的\"}]}";
                    }
                }



            }
            catch (Exception ex)
            {
                // The exception message becomes the body so RetryWebDoPost can match the
                // connection-failure markers against it; if nothing is retried, the parser
                // receives that message.
                body= ex.Message;
                this.RetryWebDoPost(url, ref body, fileParams, txtParams, ref retryCount);
            }

            T rsp;
            if (FORMAT_JSON.Equals(FORMAT_JSON))
            {
                // The JSON parser turns the final body, including any substituted envelope or
                // exception message, into T.
                IParser<T> tp = new MJsonParser<T>();
                rsp = tp.Parse(body);

            }
            else
            {
                IParser<T> tp = new MXmlParser<T>();
                rsp = tp.Parse(body);
            }
            return rsp;
        }

        /// <summary>
        /// Each call bumps retryCount, and only when the body holds a connection-failure marker and
        /// the count is at most 3 does it wait a second and re-post, recursing on a SKU marker or
        /// an exception. Trace from DoExecute's 1: the first call makes it 2 and posts; a throw
        /// recurses at 3 and may post again; a further throw recurses at 4 and posts nothing, so
        /// the recursion ends. The 400 substitution runs on whatever body remains.
        /// </summary>
        private void RetryWebDoPost(string url, ref string body, IDictionary<string, IList<FileItem>> fileParams, MDictionary txtParams,ref int retryCount)
        {

            try
            {
                retryCount++;
                if (!string.IsNullOrEmpty(body) && (body.IndexOf("基础连接已经关闭") >= 0 || body.IndexOf("接收时发生错误") >= 0 || body.IndexOf("您的主机中的软件中止了一个已建立的连接") >= 0 || body.IndexOf("(403)") >= 0))
                {
                    System.Threading.Thread.Sleep(1000);
                    if (retryCount <= 3)
                    {
                        body = webUtils.DoPost(url, txtParams, fileParams);
                        if (body.Contains("Sku应该给"))
                        {
                            this.RetryWebDoPost(url, ref body, fileParams, txtParams, ref retryCount);
                        }
                    }
                }
                if (body.IndexOf("远程服务器返回错误: (400) 错误的请求") >= 0)
                {
                    body = "{\"InvokeStartTime\":\"20141128115019178+0800\",\"InvokeCostTime\":-1,\"Status\":{\"Code\":400,\"Message\":\"远程服务器返回错误: (400) 错误的请求\"},\"Responses\":[{\"Status\":{\"Code\":400,\"Message\":\"远程服务器返回错误: (400) 错误的请求\"},\"Exception\":\"一般情况下，是时间参数设置错误导致的\"}]}";
                }
            }
            catch (Exception ex)
            {
                body= ex.Message;
                this.RetryWebDoPost(url, ref body, fileParams, txtParams, ref retryCount);
            }

        }

        /// <summary>
        /// Builds a blank T through its parameterless constructor and fills its status; an empty or
        /// "0" code becomes 999 with the message prefixed, and other codes pass through unchanged.
        /// </summary>
        private T CreateErrorResponse<T>(string errCode, string errMsg) where T : MResponse
        {
            T rsp = System.Activator.CreateInstance<T>();
            if (string.IsNullOrEmpty(errCode) || errCode == "0")
            {
                rsp.status.Code = "999";
                rsp.status.Msg = "未知异常位置：" + errMsg;
            }
            else
            {
                rsp.status.Code = errCode;
                rsp.status.Msg = errMsg;
            }

            return rsp;
        }

        /// <summary>
        /// Builds a JSON-style object of "name":"value" pairs, URL-encoding each value and skipping
        /// pairs whose name or value is null or empty; a comma goes only between emitted pairs.
        /// Example: a="1", b="", c="x y" gives {"a":"1","c":"x+y"}, and an empty dictionary gives
        /// {}.
        /// </summary>
        private string BuildeQuery(IDictionary<string, string> parameters)
        {
            System.Text.StringBuilder p = new System.Text.StringBuilder();

            bool hasParam = false;

            var dem = parameters.GetEnumerator();
            p.Append("{");
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        p.Append(",");
                    }
                    p.Append(string.Format("\"{0}\":\"{1}\"", name, HttpUtility.UrlEncode(value)));
                    hasParam = true;
                }
            }

            p.Append("}");
            return p.ToString();

        }

        /// <summary>
        /// Estimated remote time; the first read may block on the network fetch inside TIME_SPAN.
        /// </summary>
        private DateTime AliTime
        {
            get
            {
                return DateTime.Now - DefaultClient.TIME_SPAN;
            }
        }

        public string GetTime()
        {
            long timestamp = 0;
            DateTime F1970 = new DateTime(1970, 1, 1);
            // ToUniversalTime treats AliTime as local time, so the span is measured from the Unix
            // epoch in UTC.
            TimeSpan ts = AliTime.ToUniversalTime() - F1970;
            // Adding 0.5 before the cast rounds positive spans to the nearest millisecond: 1500.4
            // becomes 1500 and 1500.6 becomes 1501.
            timestamp = (long)(ts.TotalMilliseconds + 0.5);
            return timestamp.ToString();
        }
    }
}
