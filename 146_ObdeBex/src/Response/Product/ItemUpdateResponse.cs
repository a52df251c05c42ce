/*
 * Reads an item update reply whose response element wraps the returned item element and an
 * is_success boolean.
 */
using System.Xml.Serialization;

namespace ObdeBex.Response.Product
{
    public class ItemUpdateResponse : MResponse
    {
        [XmlElement("response")]
        public ItemUpdateResponseChlid Response { get; set; }
    }
    public class ItemUpdateResponseChlid
    {
        [XmlElement("item")]
        public Item Item { get; set; }

        [XmlElement("is_success")]
        public bool IsSuccess { get; set; }
    
    }
}
