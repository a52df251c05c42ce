/*
 * Defines the common error fields that BaseRequest fills or parses for SOP responses, plus a
 * generic list response built on them. IsError here is a stored flag read from the IsError element
 * or set by BaseRequest, not derived from ErrorCode, so a nonzero ErrorCode alone does not make
 * IsOk false.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Renrafen.ApiClient.Attributes;
using Renrafen;
using System.Xml.Serialization;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// SOP错误类
    /// </summary>
    [Serializable]
    public class BaseResponseForSop
    {
        /// <summary>
        /// 错误编号
        /// </summary>
        [XmlElement("ErrorCode")]
        public int ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("ErrorMessage")]
        public string ErrorMessage { get; set; }
        [XmlElement("SubErrorMessage")]
        public string SubErrorMessage { get; set; }
        [XmlElement("SubErrorCode")]
        public int SubErrorCode { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        [XmlElement("LastUpdateTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// Prefers the more specific SubErrorMessage and falls back to ErrorMessage only when it is
        /// null or empty.
        /// </summary>
        public string GetDisplayErrMsg()
        {
            string x = this.SubErrorMessage;
            if (string.IsNullOrEmpty(x))
            {
                x = this.ErrorMessage;
            }
            return x;
        }

        /// <summary>
        /// 返回文本
        /// </summary>
        public string Body { get; set; }
        /// <summary>
        /// 错误只要错误码不为0其中一个成立都为true
        /// </summary>
        [XmlElement("IsError")]
        public virtual bool IsError { get; set; }

        /// <summary>
        /// 是否正常
        /// </summary>
        public bool IsOk
        {
            get
            {
                return !this.IsError;
            }
        }

        public BaseResponseForSop()
        { }

        public BaseResponseForSop(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
        }
    }
}

namespace Renrafen.ApiClient.Response
{
    /// <summary>
    /// 基础Get响应对象
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class BaseGetResponse<T> : BaseResponseForSop where T : class
    {
        /// <summary>
        /// For XML the items sit under a NodeList element as Node children; Newtonsoft.Json ignores
        /// these attributes and maps JSON by the property name.
        /// </summary>
        [XmlArray("NodeList"), XmlArrayItem("Node")]
        public List<T> NodeList { get; set; }
    }
}
