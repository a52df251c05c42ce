/*
 * Holds a pair of ship company ids together with a modify time and a Del flag. XmlSerializer reads
 * each value from the element named in its attribute.
 */
using System;

using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Ship
{
    [Serializable]
    public class SysShipCompanyRelDTO : BaseDTO
    {
        [XmlElement("Shipcompanyid")]
        public int Shipcompanyid { get; set; }
        [XmlElement("Sysshipcompanyid")]
        public int Sysshipcompanyid { get; set; }
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
