/*
 * Error envelope for replies parsed by BaseRequestForPost, whose error state is derived from the
 * string ErrorCode rather than stored.
 */
using System;
using Renrafen;
using System.Xml.Serialization;

namespace Renrafen.ApiClient
{
    /// <summary>
    /// 首页B2B平板APPAPI、抢购首页API错误类
    /// </summary>
    [Serializable]
    public class BaseResponseForPost
    {
        /// <summary>
        /// 错误编号
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
        /// <summary>
        /// 返回文本
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 错误只要错误码不为0其中一个成立都为true
        /// </summary>
        public virtual bool IsError
        {
            get
            {
                // Example: null, "" or " 0 " mean no error, while "010" or "1" mean error;
                // trimming makes whitespace around "0" harmless.
                return !string.IsNullOrEmpty(this.ErrorCode) && this.ErrorCode.Trim() != "0";
            }
        }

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

        public BaseResponseForPost()
        { }

        public BaseResponseForPost(string errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;            
        }
    }
}
