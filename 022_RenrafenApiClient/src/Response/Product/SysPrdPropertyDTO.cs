/*
 * Describes one product property definition as a data object filled from XML, with each property
 * bound by XmlElement to the element of the same name. Parent links are carried only as plain ids
 * and a name (Parentid, Parentname, Parentprovalueid) beside level numbers, and the class itself
 * does not link records together. It adds nothing to BaseDTO beyond these fields.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Product
{
    [Serializable]
    public class SysPrdPropertyDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Prdsortid")]
        public int Prdsortid { get; set; }

        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        [XmlElement("Parentname")]
        public string Parentname { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Boolean elements such as this one, Issellpro and Hasopevalue must hold true, false, 1 or
        /// 0 for XmlSerializer to read them.
        /// </summary>
        [XmlElement("Allownull")]
        public bool Allownull { get; set; }

        [XmlElement("Valuetype")]
        public int Valuetype { get; set; }

        [XmlElement("Issellpro")]
        public bool Issellpro { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Propertytype")]
        public int Propertytype { get; set; }

        [XmlElement("Parentlevel")]
        public int Parentlevel { get; set; }

        [XmlElement("Levels")]
        public int Levels { get; set; }

        [XmlElement("Parentprovalueid")]
        public int Parentprovalueid { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

        [XmlElement("Ver")]
        public int Ver { get; set; }

        [XmlElement("Hasopevalue")]
        public bool Hasopevalue { get; set; }
    }
}
