/*
 * The top-level reply of offer.get. Its Responses field is read as a list even when the JSON holds
 * a single object.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Alibaba.Api.Domain;

namespace Alibaba.Api.Response
{
    /// <summary>
    /// offer.get 的响应：Responses[0].Result.Result.Offers 为查到的产品
    /// </summary>
    public class OfferGetResponse : AlibabaResponse
    {
        [XmlElement("Responses")]
        public List<OfferResponse> Responses { get; set; }
    }
}
