/*
 * Reads an order confirmation reply in which a response element wraps a single is_success flag,
 * parsed as a boolean.
 */
using System;
using System.Xml.Serialization;

namespace ObdeBex.Response.Order
{
    [Serializable]
    public class OrderConfirmResponse : MResponse
    {
        [XmlElement("response")]
        public OrderConfirmResponseChild Response { get; set; }
    }
    public class OrderConfirmResponseChild
    {
        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }
    }
}
