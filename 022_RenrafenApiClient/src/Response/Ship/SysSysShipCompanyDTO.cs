/*
 * Serializable record for a ship company with id, name, Sysid, value, modify time and Del flag.
 * XmlSerializer fills each property from the element named in its attribute, so the element names
 * must match these exactly.
 */
using System;

using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Ship
{
    [Serializable]
    public class SysSysShipCompanyDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("Sysid")]
        public int Sysid { get; set; }
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        [XmlElement("Value")]
        public string Value { get; set; }
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
