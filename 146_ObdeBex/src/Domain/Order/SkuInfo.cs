/*
 * Carries one name and value pair, read from the XML name and value elements.
 */
using System;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Order
{
    [Serializable]
    public class SkuInfo : MObject
    {
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("value")]
        public string Value { get; set; }
    }
}
