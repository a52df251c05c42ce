/*
 * Row type for property value child names, filled by XmlSerializer from the child elements named
 * in each XmlElement attribute.
 */
using System;
using System.Xml.Serialization;


namespace Renrafen.ApiClient.Response.Sort
{
    public class Sys_propertyValueChildNameDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }
       
        [XmlElement("ProValueKeyNameId")]
        public int ProValueKeyNameId { get; set; }
        
        /// <summary>
        /// The element name is ProValueKeyName but the property is ProKeyName, so renaming the
        /// property leaves the XML mapping intact while changing the attribute does not.
        /// </summary>
        [XmlElement("ProValueKeyName")]
        public string ProKeyName { get; set; }
       
        /// <summary>
        /// This value is read from a child element like the other fields.
        /// </summary>
        [XmlElement("ValueChildName")]
        public string ValueChildName { get; set; }
        
        [XmlElement("Modifytime")]
        public System.DateTime Modifytime { get; set; }
       
        [XmlElement("Del")]
        public int Del { get; set; }

    }
}
