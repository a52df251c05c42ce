/*
 * Defines a serializable data holder, derived from BaseDTO, whose properties are two ids, a name,
 * font attributes, location and size strings, several flags, a modify time, a Del integer and a
 * remark. Each property is mapped by XmlElement to an element of the same name.
 */
using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response;
namespace Renrafen.ApiClient.Response.Ship
{
    [Serializable]
    public class SysShipTemplateLableDTO : BaseDTO
    {

        /// <summary>
        /// These attributes fix the element names, so renaming a property does not change the XML
        /// it reads or writes. Changing an element name here means it must also change in the data
        /// being read.
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }
        [XmlElement("Sys_shiptemplate_id")]
        public int Sys_shiptemplate_id { get; set; }
        [XmlElement("Name")]
        public string Name { get; set; }
        [XmlElement("Fontbold")]
        public bool Fontbold { get; set; }
        [XmlElement("Fontcharset")]
        public int Fontcharset { get; set; }
        /// <summary>
        /// Fontcolorrgb, Location and Labelsize stay as raw strings, and nothing in this class
        /// parses or checks their format.
        /// </summary>
        [XmlElement("Fontcolorrgb")]
        public string Fontcolorrgb { get; set; }
        [XmlElement("Fontheight")]
        public int Fontheight { get; set; }
        [XmlElement("Fontitalic")]
        public bool Fontitalic { get; set; }
        [XmlElement("Fontname")]
        public string Fontname { get; set; }
        [XmlElement("Fontstrikeout")]
        public bool Fontstrikeout { get; set; }
        [XmlElement("Fontunderline")]
        public bool Fontunderline { get; set; }
        [XmlElement("Location")]
        public string Location { get; set; }
        [XmlElement("Labelsize")]
        public string Labelsize { get; set; }
        [XmlElement("Show")]
        public bool Show { get; set; }
        [XmlElement("Isbase")]
        public bool Isbase { get; set; }
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        [XmlElement("Del")]
        public int Del { get; set; }
        [XmlElement("Remark")]
        public string Remark { get; set; }

    }

}
