using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.User
{
    /// <summary>
    /// 获取用户登录序列响应
    /// </summary>
    [Serializable]
    public class GetUserSequenceResponse : BaseResponseForSop
    {
        /// <summary>
        /// 用户登录序列
        /// </summary>
        [XmlElement("Sequence")]
        public string Sequence { get; set; }
    }
}
