using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
    public class Sys_propertyValueKeyNameDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("ProKeyNameId")]
        public int ProKeyNameId { get; set; }

        [XmlElement("ProKeyName")]
        public string ProKeyName { get; set; }

        /// <summary>
        /// ValueKeyName is read from an XML attribute, not a child element, so a ValueKeyName
        /// element is ignored.
        /// </summary>
        [XmlAttribute("ValueKeyName")]
        public string ValueKeyName { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
