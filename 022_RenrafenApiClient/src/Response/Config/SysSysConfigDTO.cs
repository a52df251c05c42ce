/*
 * One configuration row read from XML, grouped by section group and section name, with a key and
 * value pair, a remark, created and modified times and the Del value. Every element name equals
 * its property name, so XmlSerializer maps each element straight to one property.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Config
{
    public class SysSysConfigDTO : BaseDTO
    {

        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Sectiongroup")]
        public string Sectiongroup { get; set; }

        [XmlElement("Sectionname")]
        public string Sectionname { get; set; }

        [XmlElement("Configkey")]
        public string Configkey { get; set; }

        [XmlElement("Configvalue")]
        public string Configvalue { get; set; }

        [XmlElement("Remark")]
        public string Remark { get; set; }

        [XmlElement("Createdtime")]
        public DateTime Createdtime { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

    }
}
