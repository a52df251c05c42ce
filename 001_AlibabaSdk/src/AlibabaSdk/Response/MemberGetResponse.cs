/*
 * Top-level reply of member.get: a list of sub-responses, each carrying only its own Status as
 * read from JSON.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Alibaba.Api;

namespace AlibabaSdk.Response
{
    /// <summary>
    /// member.get 的响应
    /// </summary>
    public class MemberGetResponse : AlibabaResponse
    {
        [XmlElement("Responses")]
        public List<MemberResponse> Responses { get; set; }
    }

    /// <summary>
    /// member.get 的一个子响应
    /// </summary>
    public class MemberResponse
    {
        [XmlElement("Status")]
        public AlibabaStatus Status { get; set; }
    }
}
