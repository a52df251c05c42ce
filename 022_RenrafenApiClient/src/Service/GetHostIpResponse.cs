/*
 * Adds the ip element, kept as a public field, to the post reply base.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    public class GetHostIpResponse : BaseResponseForPost
    {
        [XmlElement("ip")]
        public string Ip;
    }
}
