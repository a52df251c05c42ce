/*
 * Builds a request from a subclass's attributed properties, sends it to the URL formed from
 * DomainName and RequestPath, and turns the reply into the RP response type. GetResponse calls
 * Execute, which reads each public property marked RequestStringField through reflection, converts
 * it with RequestParameterConvert, optionally Base64-encodes it and hands it to ClientAPI. The
 * reply body is then Base64- or GZip-decoded and parsed as JSON or XML according to Format.
 * Subclasses set Op and their own fields before GetResponse is called; a failed call or a reply
 * that yields no object comes back as an error-flagged response and is logged.
 */
using System;
using System.Text;
using Renrafen;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Attributes;
using System.Reflection;
using Renrafen.ApiClient.Sgm;
using System.Xml.Serialization;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// RP is the type GetResponse returns; it must derive from BaseResponseForSop so Execute can
    /// fill its error fields and Body.
    /// </summary>
    public class BaseRequest<RP> where RP : BaseResponseForSop
    {
        /// <summary>
        /// Defaults to "api"; a null or empty path makes GetRequestUrl return DomainName alone.
        /// </summary>
        private string _requestPath = "api";
        public string RequestPath
        {
            get { return _requestPath; }
            set
            {
                _requestPath = value;
            }
        }

        /// <summary>
        /// Required, because GetRequestUrl throws when it is null or empty. Neither this nor
        /// RequestPath carries RequestStringField, so neither is sent as a parameter.
        /// </summary>
        public string DomainName { get; set; }

        #region 基础参数

        /// <summary>
        /// Sent as the Op parameter; only subclasses can set it, and while it stays null Execute
        /// leaves it out because empty values are skipped.
        /// </summary>
        [RequestStringField("Op", true)]
        public string Op { get; protected set; }

        /// <summary>
        /// 服务端是否对返回值进行gzip压缩
        /// </summary>
        [RequestStringField("GZip", true)]
        public bool IsGZip { get; set; }


        /// <summary>
        /// The setter keeps this from being null, so Execute can call ToLower on it; Format is
        /// attributed and is itself sent as a parameter.
        /// </summary>
        private string _format = "json";
        /// <summary>
        /// 返回值格式：json,xml(默认为json)
        /// </summary>
        [RequestStringField("Format", true)]
        public string Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
                if (string.IsNullOrEmpty(_format))
                {
                    _format = "json";
                }
            }
        }
        #endregion

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="domainName">域名</param>
        public BaseRequest(string domainName)
        {
            this.DomainName = domainName;
        }

        /// <summary>
        /// 获取请求URL
        /// </summary>
        /// <returns></returns>
        protected virtual string GetRequestUrl()
        {
            if (string.IsNullOrEmpty(this.DomainName))
            {
                throw new ArgumentNullException("DomainName", "域名不能为空");
            }
            if (!string.IsNullOrEmpty(this.RequestPath))
            {
                // Example: DomainName "host/" and RequestPath "/api" give "host/api", because
                // trailing slashes of the domain and leading slashes of the path are trimmed
                // before one "/" joins them.
                return this.DomainName.TrimEnd('/') + "/" + this.RequestPath.TrimStart('/');
            }
            else
            {
                return this.DomainName;
            }
        }

        #region 执行请求
        /// <summary>
        /// 执行请求
        /// </summary>
        /// <typeparam name="TR"></typeparam>
        /// <returns></returns>
        private TR Execute<TR>() where TR : BaseResponseForSop
        {
            TR returnObj = default(TR);
            ClientAPI clientAPI = new ClientAPI();
            string url = GetRequestUrl();

            //采用自动注入的方式，自动加载参数
            PropertyInfo[] properties = base.GetType().GetProperties();
            // base.GetType() returns the runtime type, so the derived request's public properties,
            // including inherited ones such as Op, GZip and Format, are all examined.
            foreach (PropertyInfo p in properties)
            {
                RequestStringFieldAttribute[] attrs = p.GetCustomAttributes(typeof(RequestStringFieldAttribute), true) as RequestStringFieldAttribute[];
                if (attrs != null && attrs.Length > 0)
                {
                    // Null converts to "" and is skipped below, but false, 0 and a default
                    // DateTime convert to non-empty text and are still sent.
                    string value = RequestParameterConvert.ToString(p.GetValue(this, null));
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Encoding happens after the emptiness check, so only non-empty values are
                        // encoded, as UTF-8 bytes in Base64.
                        if (attrs[0].IsToBase64)
                        {
                            value = Base64.ToBase64(value, Encoding.UTF8);
                        }
                        // Without an explicit field name the property's own name becomes the
                        // parameter key.
                        if (string.IsNullOrEmpty(attrs[0].FieldName))
                        {
                            clientAPI.AddStringParm(p.Name, value);
                        }
                        else
                        {
                            clientAPI.AddStringParm(attrs[0].FieldName, value);
                        }
                    }
                }
            }

            // The outcome of the call decides the branch: IsOk leads to decoding and parsing,
            // otherwise the ResponseResult error fields are copied.
            ResponseResult responseResult = clientAPI.Invoke(url);
            String responseText = responseResult.Body;
            if (responseResult.IsOk)
            {
                #region 消息体解析
                if (!string.IsNullOrEmpty(responseText))
                {
                    // Both branches treat the body as Base64 text: with GZip it decodes to
                    // compressed bytes, without it to UTF-8 text.
                    if (this.IsGZip)
                    {
                        //解压缩
                        GZip gzip = new GZip();
                        Byte[] bytes = Convert.FromBase64String(responseText);
                        responseText = gzip.Decompress(bytes);
                    }
                    else
                    {
                        responseText = Base64.FromBase64(responseText, Encoding.UTF8);
                    }

                    // Any value other than "json" after lowercasing and trimming is parsed as XML.
                    if (this.Format.ToLower().Trim() == "json")
                    {
                        returnObj = JsonConvert.DeserializeObject(responseText, typeof(TR)) as TR;
                    }
                    else
                    {
                        XmlParser<TR> parser = new XmlParser<TR>();
                        returnObj = parser.Parse(responseText);
                    }
                }
                // Body keeps the decoded text rather than the raw Base64, so callers see what was
                // parsed.
                if (returnObj != null)
                {
                    returnObj.Body = responseText;
                }
                else
                {
                    // Reached when the body was empty or parsing produced null: a fresh TR is
                    // flagged IsError with ErrorCode and SubErrorCode 10, so callers test IsError
                    // instead of checking for null.
                    returnObj = Activator.CreateInstance<TR>();
                    returnObj.ErrorCode = 10;
                    returnObj.ErrorMessage = "出现意外错误，请检查您的网络是否通畅";
                    returnObj.SubErrorCode = 10;
                    returnObj.SubErrorMessage = "出现意外错误，请检查您的网络是否通畅";
                    returnObj.IsError = true;
                    AutoLog(returnObj);
                }

                #endregion
            }
            else
            {
                // Failure of the call itself: codes and messages come straight from
                // ResponseResult.
                returnObj = Activator.CreateInstance<TR>();
                returnObj.ErrorCode = responseResult.ErrorCode;
                returnObj.ErrorMessage = responseResult.ErrorMessage;
                returnObj.SubErrorCode = responseResult.SubErrorCode;
                returnObj.SubErrorMessage = responseResult.SubErrorMessage;
                returnObj.IsError = true;
                AutoLog(returnObj);
            }
            return returnObj;
        }
        /// <summary>
        /// 返回请求响应的结果(无需进行类型转换)
        /// </summary>
        /// <returns></returns>
        public RP GetResponse()
        {
            return this.Execute<RP>();
        }
        #endregion

        #region 日志输出
        /// <summary>
        /// 自动日志
        /// </summary>
        /// <param name="returnObj"></param>
        private void AutoLog(BaseResponseForSop returnObj)
        {
            // Logging failures are swallowed so they cannot replace the error response Execute is
            // about to return; the message carries Op, the error text and code, and the current
            // stack trace.
            try
            {
                Log.WriteLog("执行请求" + this.Op + "出现错误，" + returnObj.ErrorMessage + "(" + returnObj.ErrorCode + ")," + Environment.StackTrace);
            }
            catch
            {
            }
        }
        #endregion
    }
}
