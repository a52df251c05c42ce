/*
 * Holds one record of the platform system list as a plain data object filled by XML
 * deserialization. Each property is bound through XmlElement to the element with the same name.
 * The class adds only fields to BaseDTO and has no behavior of its own. Element names must keep
 * their exact spelling and casing, because XmlSerializer matches names case-sensitively and leaves
 * unmatched properties at their defaults.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Platform
{
    [Serializable]
    public class SysSysInfoDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Code")]
        public string Code { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Url")]
        public string Url { get; set; }

        [XmlElement("Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// XmlSerializer reads this element, so its text must be in XML date-time form or
        /// deserialization of the whole record fails.
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// A boolean element must hold true, false, 1 or 0 for XmlSerializer to accept it.
        /// </summary>
        [XmlElement("Issys")]
        public bool Issys { get; set; }

        [XmlElement("Loginurl")]
        public string Loginurl { get; set; }

        [XmlElement("Errloginurl")]
        public string Errloginurl { get; set; }

        [XmlElement("Loginurlkey")]
        public string Loginurlkey { get; set; }

        [XmlElement("Manageurl")]
        public string Manageurl { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

        [XmlElement("Prdurl")]
        public string Prdurl { get; set; }

        [XmlElement("Orderurl")]
        public string Orderurl { get; set; }

        [XmlElement("Sucloginurl")]
        public string Sucloginurl { get; set; }

        [XmlElement("Isnew")]
        public int Isnew { get; set; }

        [XmlElement("Complainurlreceived")]
        public string Complainurlreceived { get; set; }

        [XmlElement("Complainurlposted")]
        public string Complainurlposted { get; set; }

        [XmlElement("Orderproducturl")]
        public string Orderproducturl { get; set; }
    }
}
