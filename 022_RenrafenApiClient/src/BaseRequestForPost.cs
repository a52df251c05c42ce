/*
 * Posts a request whose parameters come from the public RequestStringField properties of the
 * derived class and parses the reply body directly into a caller-chosen type TR. Unlike
 * BaseRequest, each property value is passed to ClientAPI as an object, without string conversion,
 * empty-value skipping or Base64 encoding, and the body is parsed as it arrives, with no decoding
 * step. Format, which defaults to "xml", picks JSON or XML parsing. When nothing is parsed, a
 * fresh TR is returned, with an error code filled in for the two known response base types.
 */
using System;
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
    /// 请求调用API
    /// </summary>
    public class BaseRequestForPost
    {
        /// <summary>
        /// 域名
        /// </summary>
        public string DomainName { get; set; }
        /// <summary>
        /// 请求路径
        /// </summary>
        public string RequestPath { get; set; }

        /// <summary>
        /// Null or empty resets to "xml", so GetResponse can lowercase it safely; Format is
        /// attributed and goes out as a parameter too.
        /// </summary>
        private string _format = "xml";
        /// <summary>
        /// 返回值格式：json,xml(默认为xml)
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
                    _format = "xml";
                }
            }
        }

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="domainName">域名</param>
        public BaseRequestForPost(string domainName)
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
                // Same joining rule as BaseRequest: trailing slashes of DomainName and leading
                // slashes of RequestPath collapse into a single "/".
                return this.DomainName.TrimEnd('/') + "/" + this.RequestPath.TrimStart('/');
            }
            else
            {
                return this.DomainName;
            }
        }
        /// <summary>
        /// 执行请求
        /// </summary>
        /// <typeparam name="TR"></typeparam>
        /// <returns></returns>
        public TR GetResponse<TR>()
        {
            TR returnObj = default(TR);
            ClientAPI clientAPI = new ClientAPI();
            string url = GetRequestUrl();

            //采用自动注入的方式，自动加载参数
            PropertyInfo[] properties = base.GetType().GetProperties();
            foreach (PropertyInfo p in properties)
            {
                RequestStringFieldAttribute[] attrs = p.GetCustomAttributes(typeof(RequestStringFieldAttribute), true) as RequestStringFieldAttribute[];
                if (attrs != null && attrs.Length > 0)
                {
                    // The attribute's FieldName is used as given, with the raw property value, so
                    // null and empty values are handed to AddStringParm as well.
                    clientAPI.AddStringParm(attrs[0].FieldName, p.GetValue(this, null));
                }
            }
            ResponseResult responseResult = clientAPI.Invoke(url);
            String responseText = responseResult.Body;
            #region 返回对象
            // Anything other than "json" after lowercasing and trimming goes to the XML parser.
            if (Format.ToLower().Trim() == "json")
            {
                object obj = JsonConvert.DeserializeObject(responseText, typeof(TR));
                if (obj != null)
                {
                    returnObj = (TR)obj;
                }
                else
                {
                    returnObj = default(TR);
                }
            }
            else
            {
                XmlParser<TR> parser = new XmlParser<TR>();
                returnObj = parser.Parse(responseText);
            }
            #endregion
            // Activator.CreateInstance needs a public parameterless constructor on TR; for TR
            // types other than the two checked below, the new instance carries no error fields.
            if (returnObj == null)
            {
                returnObj = Activator.CreateInstance<TR>();
                if (returnObj is BaseResponseForPost)
                {
                    BaseResponseForPost returnObjPost = returnObj as BaseResponseForPost;
                    if (returnObjPost != null)
                    {
                        // "010" is non-empty and not "0", so IsError on BaseResponseForPost reads
                        // true for this instance.
                        returnObjPost.ErrorCode = "010";
                        returnObjPost.ErrorMessage = "出现意外错误，请检查您的网络是否通畅";
                    }
                }
                else if (returnObj is Upgrade.BaseResponseForUpgrade)
                {
                    Upgrade.BaseResponseForUpgrade returnObjUpgrade = returnObj as Upgrade.BaseResponseForUpgrade;
                    if (returnObjUpgrade != null)
                    {
                        returnObjUpgrade.ErrorCode = "010";
                        returnObjUpgrade.ErrorMessage = "出现意外错误，请检查您的网络是否通畅";
                    }
                }
            }
            return returnObj;
        }
    }
}
