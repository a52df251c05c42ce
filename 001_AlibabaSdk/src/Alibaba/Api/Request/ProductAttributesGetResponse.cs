/*
 * Holds a product attribute lookup result: each repeated Responses XML element becomes one
 * ProductPropResponse.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Alibaba.Api.Domain;

namespace Alibaba.Api.Request {
	public class ProductAttributesGetResponse : AlibabaResponse   {


        [XmlElement("Responses")]
        public List<ProductPropResponse> Responses { get; set; }
    }
}
