/*
 * Nested shapes of one offer.get sub-response. The XmlElement names are the JSON field names that
 * XmlNameContractResolver matches, so the product list is reached as Result.Result.Offers.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Alibaba.Api.Domain
{
    /// <summary>
    /// offer.get 的一个子响应
    /// </summary>
    [Serializable]
    public class OfferResponse
    {
        [XmlElement("Status")]
        public AlibabaStatus Status { get; set; }

        [XmlElement("Result")]
        public OfferResult Result { get; set; }
    }

    /// <summary>
    /// 查询结果：总数和产品列表
    /// </summary>
    [Serializable]
    public class OfferResult
    {
        [XmlElement("Result")]
        public OfferList Result { get; set; }
    }

    /// <summary>
    /// 产品列表
    /// </summary>
    [Serializable]
    public class OfferList
    {
        /// <summary>
        /// A single JSON object in place of an array is still read as a one-item list by the
        /// resolver's list converter.
        /// </summary>
        [XmlElement("Offers")]
        public List<Offer> Offers { get; set; }
    }
}
