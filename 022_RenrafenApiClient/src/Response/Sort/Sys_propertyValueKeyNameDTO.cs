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
        /// ValueKeyName is read from a child element, like the other fields of the row.
        /// </summary>
        [XmlElement("ValueKeyName")]
        public string ValueKeyName { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
