/*
 * Base of every typed response. The parser fills ErrorCode and ErrorMessage from the errorCode and
 * errorMessage elements, while Body is ignored by the serializer and keeps the raw text.
 */
using System;
using System.Xml.Serialization;

namespace QQBuySdk
{
    /// <summary>
    /// QQ网购接口响应的基类：错误码、错误信息和原始内容
    /// </summary>
    [Serializable]
    public abstract class QQBuyResponse
    {
        /// <summary>
        /// 错误码，0为成功
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 返回的原始内容（XML）
        /// </summary>
        [XmlIgnore]
        public string Body { get; set; }

        /// <summary>
        /// 是否出错：有错误码且不是0
        /// </summary>
        [XmlIgnore]
        public bool IsError
        {
            // A missing code counts as success; "-1" from the parser, or any code other than "0",
            // counts as an error.
            get { return !string.IsNullOrEmpty(this.ErrorCode) && this.ErrorCode != "0"; }
        }
    }
}
