/*
 * One address relation row read from XML: it links Addrid to Sysaddrid and carries the modify time
 * and the Del value, each element named after its property.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    [Serializable]
    public class SysAddressRelDTO : BaseDTO
    {

        [XmlElement("Addrid")]
        public int Addrid { get; set; }

        [XmlElement("Sysaddrid")]
        public int Sysaddrid { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

    }
}
