/*
 * Maps the kdt.trade.get response: a "response" element wraps a "trade" element, which is
 * deserialized into OrderDetailOrder.
 */
using System;
using System.Xml.Serialization;
using ObdeBex.Domain.Order;

namespace ObdeBex.Response.Order
{
    /// <summary>
    /// kdt.trade.get Response
    /// </summary>
    [Serializable]
    public class OrderDetailGetResponse : MResponse
    {
        /// <summary>
        /// OrderDetailGetResponseChild
        /// </summary>
        [XmlElement("response")]
        public OrderDetailGetResponseChild Response { get; set; }

    }

    public class OrderDetailGetResponseChild
    {
        [XmlElement("trade")]
        public OrderDetailOrder OrderDetailOrder { get; set; }
    }
}
