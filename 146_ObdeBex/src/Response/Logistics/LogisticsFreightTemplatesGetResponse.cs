using System.Collections.Generic;
using System.Xml.Serialization;
using ObdeBex.Domain.Logistics;

namespace ObdeBex.Response.Logistics
{
    /// <summary>
    /// kdt.logistics.freight.templates.get Response
    /// </summary>
    public class LogisticsFreightTemplatesGetResponse : MResponse
    {

        /// <summary>
        /// deliveryTemplates
        /// </summary>
        [XmlArray("delivery_templates")]
        [XmlArrayItem("delivery_templates")]
        public IList<DeliveryTemplates> DeliveryTemplates { get; set; }
    }

}
