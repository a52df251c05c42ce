/*
 * Builds and sends HTTP requests, keeping string parameters in a per-instance dictionary that a
 * POST turns into a multipart/form-data body, and wraps the response text in a ResponseResult.
 * Callers add parameters with AddStringParm and then call one of the public Invoke overloads, all
 * of which end in the five-argument Invoke. For a POST, parameters found in the URL's query string
 * are merged in first. When a request fails, the URL and error text are checked against fixed host
 * names and messages. On a match, the same request is retried through fallback addresses held in a
 * static host-to-address cache, and the first successful retry is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient
{
    public class ClientAPI
    {
        /// <summary>
        /// Used as the multipart boundary both in the Content-Type header and in the body built by
        /// GetMultipartData, so the two always agree; changing it here changes both.
        /// </summary>
        private const string SEPARATOR = "&";

        /// <summary>
        /// Parameters keyed by trimmed name; only StringField entries are written into a POST body.
        /// The dictionary lives as long as the instance, so parameters from one Invoke, including
        /// those parsed from a URL, are still present on the next call on the same object.
        /// </summary>
        private Dictionary<string, BaseField> dictParm;

        /// <summary>
        /// Host name to fallback address map; being static, it is shared by every ClientAPI
        /// instance and survives between calls. GetBakHostIp and SaveHostToIp write to it.
        /// </summary>
        private static Dictionary<string, string> _dicHostToIp = new Dictionary<string, string>();
        public ClientAPI()
        {
            dictParm = new Dictionary<string, BaseField>();
        }

        /// <summary>
        /// Key and value are trimmed, and an empty key is ignored. An existing string entry is
        /// overwritten, or removed when the new value is empty, so passing "" deletes a parameter;
        /// a new key is added only when its value is non-empty. Example: AddStringParm(" a ", " 1
        /// ") stores key "a" with value "1", and a later AddStringParm("a", "") removes it.
        /// </summary>
        public void AddStringParm(string key, string value)
        {
            string k = String.IsNullOrEmpty(key) ? String.Empty : key.Trim();
            string v = String.IsNullOrEmpty(value) ? String.Empty : value.Trim();

            if (String.IsNullOrEmpty(k))
            {
                return;
            }
            if (dictParm.ContainsKey(k) && dictParm[k] is StringField)
            {
                if (String.IsNullOrEmpty(v))
                {
                    dictParm.Remove(k);
                    return;
                }
                (dictParm[k] as StringField).Value = v;
            }
            else
            {
                if (!String.IsNullOrEmpty(v))
                {
                    dictParm.Add(k, new StringField(k, v));
                }
            }
        }

        /// <summary>
        /// Converts with ToString and defers to the string overload, so zero is sent as "0" rather
        /// than dropped as empty.
        /// </summary>
        public void AddStringParm(string key, int value)
        {
            AddStringParm(key, value.ToString());
        }

        /// <summary>
        /// double.ToString uses the current culture, so 1.5 may be sent as "1,5" on a machine with
        /// a comma decimal separator.
        /// </summary>
        public void AddStringParm(string key, double value)
        {
            AddStringParm(key, value.ToString());
        }

        /// <summary>
        /// Null values are ignored. Every branch, whether int, double, DateTime or another type,
        /// converts with ToString and calls the string overload, so a DateTime is sent in the
        /// current culture's default format.
        /// </summary>
        public void AddStringParm(string key, object value)
        {
            if (value != null)
            {
                if (value is int)
                {
                    AddStringParm(key, value.ToString());
                }
                else if (value is double)
                {
                    AddStringParm(key, value.ToString());
                }
                else if (value is DateTime)
                {
                    AddStringParm(key, value.ToString());
                }
                else
                {
                    AddStringParm(key, value.ToString());
                }
            }
        }

        /// <summary>
        /// Looks up a fallback address for the URL's host. A cached entry is returned if present;
        /// otherwise, for one of five fixed host names, a fixed address is stored in the static
        /// cache and returned. Any other host, or a URL whose host cannot be parsed, gives an empty
        /// string. Invoke splits the result on commas, so a cached value may list several
        /// addresses.
        /// </summary>
        private string GetBakHostIp(string strUrl)
        {
            string domainName = GetHostName(strUrl);
            if (string.IsNullOrEmpty(domainName))
            {
                return string.Empty;
            }
            // Trimmed and lowercased so the cache key has one form for every lookup and insert.
            domainName = domainName.Trim().ToLower();
            if (_dicHostToIp.ContainsKey(domainName))
            {
                return _dicHostToIp[domainName];
            }
            else
            {
                if (domainName == "sop.examplevendor.example" || domainName == "service.examplevendor.example" || domainName == "fuwu.examplevendor.example" || domainName == "www.examplevendor.example" || domainName == "sj.examplevendor.example")
                {
                    _dicHostToIp[domainName] = "203.0.113.10";
                    return _dicHostToIp[domainName];
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Decides whether a failure justifies retrying through a fallback address, using
        /// case-insensitive substring matches. Empty inputs, or URLs without the fixed domain name,
        /// give false. Under that domain, name-resolution, connection and timeout messages in
        /// English or Chinese qualify. For four specific hosts, a Chinese 404 message or
        /// forcibly-closed-connection message also qualifies.
        /// </summary>
        private bool NeedGetHostIp(string strUrl, string errMessage)
        {
            if (string.IsNullOrEmpty(errMessage) || string.IsNullOrEmpty(strUrl))
            {
                return false;
            }
            // Early exit: every later check looks for a longer string that contains this one.
            if (strUrl.IndexOf("examplevendor", StringComparison.OrdinalIgnoreCase) < 0)
            {
                return false;
            }
            if (strUrl.IndexOf(".examplevendor.example", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (errMessage.IndexOf("The remote name could not be resolved", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("域名无法解析", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("cannot connect to remote server", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("无法连接到远程服务器", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("操作超时", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("The operation has timed out", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            if (strUrl.IndexOf("sop.examplevendor.example", StringComparison.OrdinalIgnoreCase) >= 0
                || strUrl.IndexOf("fuwu.examplevendor.example", StringComparison.OrdinalIgnoreCase) >= 0
                || strUrl.IndexOf("service.examplevendor.example", StringComparison.OrdinalIgnoreCase) >= 0
                || strUrl.IndexOf("sj.examplevendor.example", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                if (errMessage.IndexOf("远程服务器返回错误: (404) 未找到", StringComparison.OrdinalIgnoreCase) >= 0
                    || errMessage.IndexOf("远程主机强迫关闭了一个现有的连接", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Core request path. It creates the request; for a POST it merges the URL's query
        /// parameters into the parameter set and writes the multipart body. It then reads the whole
        /// response with the given encoding into Body. On failure, ErrorCode becomes 1 with the
        /// error text, and resources are released in finally. If NeedGetHostIp accepts the error,
        /// each fallback address is tried in turn and the first result with ErrorCode 0 is returned
        /// instead.
        /// </summary>
        public ResponseResult Invoke(string strUrl, Encoding encoding, HttpRquestMethodEnum method, bool isIE, string referer)
        {
            bool needParseAddress = false;//是否需要获取备份ip进行分析
            string strBakIp = string.Empty;//当前的备份ip
            // Starts as success with ErrorCode 0; only the catch block changes that.
            ResponseResult response = new ResponseResult(0,"");    //返回结果
            HttpWebResponse httpResponse = null;                    //http 应答
            StreamReader reader = null;                             //http 应答流
            Stream stream = null;                                   //http 请求流，用于发送数据
            HttpWebRequest httpRequest = null;                      //http 请求对象
            try
            {
                // http 请求
                httpRequest = (HttpWebRequest)WebRequest.Create(strUrl);
                httpRequest.Method = method.ToString();
                // Disabling Expect100Continue sends the POST body at once instead of waiting for a
                // 100 Continue reply. The setting lives on the ServicePoint for this host, so it
                // applies to other requests to that host as well.
                httpRequest.ServicePoint.Expect100Continue = false;
                httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                // The connection is closed after this request; the fallback path sets keep-alive
                // on instead.
                httpRequest.KeepAlive = false;

                if (!string.IsNullOrEmpty(referer))
                {
                    httpRequest.Referer = referer;
                }
                //post方式请求，需要构造http封包
                if (method == HttpRquestMethodEnum.POST)
                {
                    byte[] requestData = null;
                    //解析Url中的多个参数
                    RetriveParamInURL(strUrl);
                    requestData = GetMultipartData(dictParm, SEPARATOR);

                    httpRequest.ContentType = "multipart/form-data; boundary=" + SEPARATOR;
                    // ContentLength must equal the number of bytes written below, so it is taken
                    // from the encoded array itself.
                    httpRequest.ContentLength = requestData.Length;
                    stream = httpRequest.GetRequestStream();
                    //发送请求数据
                    stream.Write(requestData, 0, requestData.Length);
                    // Closed here so the same variable can hold the response stream, which finally
                    // then disposes.
                    stream.Close();
                    stream.Dispose();
                }
                //解析应答 XML
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                stream = httpResponse.GetResponseStream();
                reader = new System.IO.StreamReader(stream, encoding);

                response.Body = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                // The outer message is checked first, then the inner exception's, because the text
                // being matched may appear on either one.
                needParseAddress = NeedGetHostIp(strUrl, ex.Message);
                if (!needParseAddress && ex.InnerException != null)
                {
                    needParseAddress = NeedGetHostIp(strUrl, ex.InnerException.Message);
                }
                // httpResponse is set only when GetResponse returned and a later step, such as
                // reading the body, failed; in that case the response status fills ErrorCode and
                // ErrorMessage.
                if (httpResponse != null)
                {
                    response.ErrorCode = httpResponse.StatusCode.ToString().Equals("200") ? 0 : 1;
                    response.ErrorMessage = httpResponse.StatusDescription;
                }
                else
                {
                    response.ErrorCode = 1;
                    response.ErrorMessage = ex.ToString();
                }
                // A failure while logging is swallowed, so it cannot replace the result with an
                // exception.
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog("访问接口失败(" + strUrl + ")，", ex);
                }
                catch
                {
                }
            }
            finally
            {
                // Runs on both success and failure. Reader, stream and response are closed, and
                // Abort releases anything the request still holds.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (httpResponse != null) httpResponse.Close();
                if (httpRequest != null) httpRequest.Abort();
            }
            // Retries start only after the original request has been fully released above.
            if (needParseAddress)
            {
                strBakIp = GetBakHostIp(strUrl);
                if (!string.IsNullOrEmpty(strBakIp))
                {
                    ResponseResult result = null;
                    // Addresses are comma-separated; "a,b" is tried as a, then b, stopping at the
                    // first ErrorCode 0. If every retry fails, the original failure response is
                    // returned, not the last retry's.
                    string[] ips = strBakIp.Split(',');
                    foreach (var v in ips)
                    {
                        result = Invoke(strUrl, v, encoding, method);
                        if (result != null && result.ErrorCode == 0)
                        {
                            return result;
                        }
                    }
                }
            }
            return response;
        }

        #region GetResponse
        /// <summary>
        /// Passes an empty referer, so no Referer header is set.
        /// </summary>
        public ResponseResult Invoke(string strUrl, Encoding encoding, HttpRquestMethodEnum method, bool isIE)
        {
            return Invoke(strUrl, encoding, method, isIE, string.Empty);
        }

        /// <summary>
        /// Defaults isIE to true.
        /// </summary>
        public ResponseResult Invoke(string strUrl, Encoding encoding, HttpRquestMethodEnum method)
        {
            return Invoke(strUrl, encoding, method, true);
        }

        /// <summary>
        /// Defaults to POST, so this call sends a multipart body built from the collected
        /// parameters.
        /// </summary>
        public ResponseResult Invoke(string strUrl, Encoding encoding)
        {
            return Invoke(strUrl, encoding, HttpRquestMethodEnum.POST);
        }

        /// <summary>
        /// Defaults to UTF-8 and POST.
        /// </summary>
        public ResponseResult Invoke(string strUrl)
        {
            return Invoke(strUrl, Encoding.GetEncoding("UTF-8"));
        }
        #endregion

        /// <summary>
        /// 保存域名对应的ip地址
        /// </summary>
        /// <param name="strUrl"></param>
        /// <param name="ip"></param>
        private void SaveHostToIp(string strUrl, string ip)
        {
            // Nothing is stored for an empty URL or address, or when the host cannot be parsed.
            // Otherwise any earlier entry for that host is replaced.
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(ip))
            {
                return;
            }
            string host = GetHostName(strUrl);
            if (!string.IsNullOrEmpty(host))
            {
                _dicHostToIp[host] = ip;
            }
        }

        private string GetHostName(string strUrl)
        {
            try
            {
                Uri u = new Uri(strUrl);

                return u.Host.ToLower();
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取域名出现异常", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Retry path: sends the same request through a proxy at the given address on port 80, so
        /// the URL stays the same while the connection goes to that address. Returns null when the
        /// URL or address is empty. Otherwise it follows the main Invoke's ResponseResult rules but
        /// makes no further retries. A null encoding falls back to UTF-8.
        /// </summary>
        private ResponseResult Invoke(string strUrl, string ip, Encoding encoding, HttpRquestMethodEnum method)
        {
            if (string.IsNullOrEmpty(strUrl) || string.IsNullOrEmpty(ip))
            {
                return null;
            }
            ResponseResult response = new ResponseResult(0, "");    //返回结果
            HttpWebResponse httpResponse = null;                    //http 应答
            StreamReader reader = null;                             //http 应答流
            Stream stream = null;     
            HttpWebRequest httpRequest = null;                      //http 请求对象
            try
            {
                // http 请求
                httpRequest = (HttpWebRequest)WebRequest.Create(strUrl);
                httpRequest.Method = method.ToString();
                httpRequest.ServicePoint.Expect100Continue = false;
                httpRequest.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";                
                // Keep-alive is on here, unlike in the main request path.
                httpRequest.KeepAlive = true;

                var proxy = new WebProxy(ip, 80);
                httpRequest.Proxy = proxy;

                //post方式请求，需要构造http封包
                if (method == HttpRquestMethodEnum.POST)
                {
                    byte[] requestData = null;
                    //解析Url中的多个参数
                    RetriveParamInURL(strUrl);
                    requestData = GetMultipartData(dictParm, SEPARATOR);                    
                    httpRequest.ContentType = "multipart/form-data; boundary=" + SEPARATOR;
                    httpRequest.ContentLength = requestData.Length;
                    stream = httpRequest.GetRequestStream();
                    //发送请求数据
                    stream.Write(requestData, 0, requestData.Length);
                    stream.Close();
                    stream.Dispose();
                }
                //解析应答 XML
                httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                stream = httpResponse.GetResponseStream();

                if (encoding == null)
                {
                    encoding = Encoding.GetEncoding("UTF-8");
                }
                reader = new System.IO.StreamReader(stream, encoding);

                response.Body = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                if (httpResponse != null)
                {
                    response.ErrorCode = httpResponse.StatusCode.ToString().Equals("200") ? 0 : 1;
                    response.ErrorMessage = httpResponse.StatusDescription;
                }
                else
                {
                    response.ErrorCode = 1;
                    response.ErrorMessage = ex.ToString();
                }
                try
                {
                    Renrafen.CommonUtil.Log.WriteLog("访问备份服务器的网络接口失败(" + strUrl + ")，备份服务器ip:" + ip, ex);
                }
                catch
                {
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (httpResponse != null) httpResponse.Close();
                if (httpRequest != null) httpRequest.Abort();
            }
            return response;           
        }

        /// <summary>
        /// Splits the text after the first '?' on '&amp;' and adds each key=value item through
        /// AddStringParm, without URL-decoding. Only the first '=' splits, so "a=b=c" gives key a
        /// and value "b=c"; items without '=' are skipped. Example: "u?a=1&amp;b&amp;c=" adds
        /// a="1", ignores b, and removes any existing c because its value is empty. A '?' at index
        /// 0 counts as no query.
        /// </summary>
        private void RetriveParamInURL(string strUrl)
        {
            string querystr = String.Empty;
            //解析Url中的各参数，以加入到参数集合中

            if (strUrl.IndexOf('?') > 0)
            {
                querystr = strUrl.Substring(strUrl.IndexOf('?'));
            }
            else
            {
                return;
            }
            querystr = querystr.Substring(1);
            //分割url串
            char[] delimiterChars = { '&' };
            string[] querylist = querystr.Split(delimiterChars);
            foreach (String item in querylist)
            {
                string key = string.Empty;
                string value = string.Empty;

                //分割key=value
                if (item.IndexOf('=') >= 0)
                {
                    key = item.Substring(0, item.IndexOf('='));
                    value = item.Substring(item.IndexOf('='));
                    if (0 < value.Length)
                    {
                        value = value.Substring(1);
                    }
                    AddStringParm(key, value);
                }
            }
        }

        /// <summary>
        /// 按照http封包格式对数据进行打包
        /// 一般把字符串参数和文件型参数分开打包
        /// 字符串参数比较简单，直接把参数拆开，然后按照boundary格式添加到字节流中
        /// 文件型参数一般比较麻烦，需要考虑大文件分割，mime类型格式识别等等
        /// </summary>
        /// <param name="dictField"></param>
        /// <param name="boundary"></param>
        /// <returns></returns>
        private byte[] GetMultipartData(Dictionary<string, BaseField> dictField, string boundary)
        {
            // Multipart framing uses CRLF line endings.
            string NEW_LINE = "\r\n";

            // The body is encoded as UTF-8, matching the charset declared on each part.
            UTF8Encoding encoding = new UTF8Encoding();

            //文本编码
            string charSet = "utf-8";

            StringBuilder sb = new StringBuilder();

            //处理字符串参数

            foreach (KeyValuePair<string, BaseField> pair in dictField)
            {
                if (pair.Value is StringField)
                {
                    StringField stringField = pair.Value as StringField;

                    if (string.IsNullOrEmpty(stringField.Key) || string.IsNullOrEmpty(stringField.Value))
                    {
                        break;
                    }

                    //添加分隔符
                    sb.Append("--" + boundary);
                    sb.Append(NEW_LINE);

                    //字符串参数
                    sb.Append("Content-Disposition: form-data; name=\"" + stringField.Key + "\"");
                    sb.Append(NEW_LINE);
                    sb.Append("Content-Type: text/plain; charset=" + charSet);
                    sb.Append(NEW_LINE + NEW_LINE);
                    sb.Append(stringField.Value);
                    sb.Append(NEW_LINE);
                }
            }

            // The closing delimiter "--boundary--" ends the body; with no fields, the body is only
            // this line.
            sb.Append("--" + boundary + "--" + NEW_LINE);

            // The length of this array becomes the request's ContentLength.
            return encoding.GetBytes(sb.ToString());
        }

        #region 字段对象
        /// <summary>
        /// Base for parameter entries; Key is read-only from outside and is set by subclasses
        /// through the protected field.
        /// </summary>
        class BaseField
        {
            protected string _key;

            public string Key
            {
                get
                {
                    return _key;
                }
            }
        }

        /// <summary>
        /// String-valued parameter. Value is settable so AddStringParm can update an entry in place
        /// without replacing it in the dictionary.
        /// </summary>
        class StringField : BaseField
        {
            private string _value;

            public string Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }

            public StringField(string key, string value)
            {
                _key = key;

                _value = value;

            }
        }
        #endregion
    }
}
