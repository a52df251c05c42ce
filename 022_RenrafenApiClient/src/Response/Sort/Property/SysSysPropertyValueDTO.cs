/*
 * XML-mapped system property value, tied to a system, a sort and a property by integer ids. It
 * also carries name and value strings, a child flag, a modify time and Del.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 系统属性值
    /// </summary>
    [Serializable]
    public class SysSysPropertyValueDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        [XmlElement("Sortid")]
        public int Sortid { get; set; }

        [XmlElement("Propertyid")]
        public int Propertyid { get; set; }

        [XmlElement("Parentprovalueid")]
        public int Parentprovalueid { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        [XmlElement("Value")]
        public string Value { get; set; }

        /// <summary>
        /// This is parsed as xs:boolean, so the element must read true, false, 1 or 0, or
        /// deserialization fails.
        /// </summary>
        [XmlElement("Haschildproperty")]
        public bool Haschildproperty { get; set; }

        /// <summary>
        /// Modifytime is a non-nullable DateTime: an absent element leaves DateTime.MinValue, and
        /// an unparsable one makes deserialization fail.
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// Del is an int rather than a bool, so it keeps whatever integer the server sends.
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
