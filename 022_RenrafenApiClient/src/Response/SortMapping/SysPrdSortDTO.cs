/*
 * Product category row read by XmlSerializer, with each property mapped to the child element named
 * in its XmlElement attribute and the rest inherited from BaseDTO.
 */
using System;
using System.Xml.Serialization;


namespace Renrafen.ApiClient.Response.SortMapping
{
    [Serializable]
    public class SysPrdSortDTO : BaseDTO
    {

        [XmlElement("Child")]
        public int Child { get; set; }
        [XmlElement("Py")]
        public string Py { get; set; }
        [XmlElement("Ver")]
        public int Ver { get; set; }
        /// <summary>
        /// As an XML boolean this element accepts "true", "false", "1" or "0".
        /// </summary>
        [XmlElement("Hasopeproperty")]
        public bool Hasopeproperty { get; set; }
        [XmlElement("Id")]
        public int Id { get; set; }
        [XmlElement("Parentid")]
        public int Parentid { get; set; }
        [XmlElement("Parent")]
        public string Parent { get; set; }
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("Levels")]
        public int Levels { get; set; }
        [XmlElement("Remark")]
        public string Remark { get; set; }
        [XmlElement("Modifytime")]
        public System.DateTime Modifytime { get; set; }
        /// <summary>
        /// Del is a string here, unlike the int Del in Sys_propertyValueChildNameDTO, so its value
        /// is kept as text.
        /// </summary>
        [XmlElement("Del")]
        public string Del { get; set; }
        [XmlElement("Path")]
        public string Path { get; set; }
    }
}
