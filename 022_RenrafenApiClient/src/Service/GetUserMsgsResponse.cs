using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取用户消息响应类
    /// </summary>
    [Serializable]
    public class GetUserMsgsResponse : BaseResponseForPost
    {
        /// <summary>
        /// 消息列表
        /// </summary>
        [XmlArray("MsgList")]
        [XmlArrayItem("Msg")]
        public UserMsg[] MsgList;

        /// <summary>
        /// 服务器本次的最后更新时间，下次从此时间开始获取
        /// </summary>
        [XmlElement("lastUpdateTime")]
        public string LastUpdateTime;
    }
}
