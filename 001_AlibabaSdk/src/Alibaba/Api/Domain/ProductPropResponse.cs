/*
 * Holds only the per-call Status of a product-property sub-response, read from the JSON field
 * named Status.
 */
using System;
using System.Xml.Serialization;

namespace Alibaba.Api.Domain
{
    /// <summary>
    /// 产品属性查询的一个子响应
    /// </summary>
    [Serializable]
    public class ProductPropResponse
    {
        [XmlElement("Status")]
        public AlibabaStatus Status { get; set; }
    }
}
