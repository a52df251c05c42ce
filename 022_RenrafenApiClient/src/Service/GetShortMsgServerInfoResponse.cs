/*
 * Post response that adds the allowed SMS send count, read from the allowSendCount element.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    [Serializable]
    public class GetShortMsgServerInfoResponse : BaseResponseForPost
    {
        /// <summary>
        /// 允许发送的短信数
        /// </summary>
        [XmlElement("allowSendCount")]
        public int AllowSendCount;
    }
}
