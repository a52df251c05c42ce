/*
 * Reads a delivery reply whose response element wraps one shipping element, exposed through the
 * OrderDetailOrder property.
 */
using System;
using System.Xml.Serialization;

namespace ObdeBex.Response.Order
{
    [Serializable]
    public class OrderDeliverResponse : MResponse
    {
        [XmlElement("response")]
        public OrderDeliverResponseChild Response { get; set; }
    }

    public class OrderDeliverResponseChild
    {
        [XmlElement("shipping")]
        public Shipping OrderDetailOrder { get; set; }
    }
}
