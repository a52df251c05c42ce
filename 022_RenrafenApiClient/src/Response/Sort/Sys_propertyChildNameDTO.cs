/*
 * Row of property child names, mapped by XmlSerializer from elements named after each property.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.Sort
{
    public class Sys_propertyChildNameDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("ProKeyName")]
        public string ProKeyName { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// An int, so a row without ProKeyNameId reads as 0.
        /// </summary>
        [XmlElement("ProKeyNameId")]
        public int ProKeyNameId { get; set; }

        [XmlElement("ChildName")]
        public string ChildName { get; set; }
    }
}
