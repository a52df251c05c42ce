/*
 * One property definition read from XML, placed by Sysid and Sortid and linked to a parent
 * property, parent value and level, with input rules such as Allownull, Valuetype, Maxlength,
 * Maxnum, Hint and Pattern. Some yes or no facts arrive as bool and others, such as Isnew,
 * IsAllowalias and Iscolorprop, as int, so the two kinds are parsed differently. Unlike the other
 * row types shown, it does not derive from BaseDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    [Serializable]
    public class SysSysPropertyDTO
    {

        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        [XmlElement("Sortid")]
        public int Sortid { get; set; }

        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        [XmlElement("Parentname")]
        public string Parentname { get; set; }

        [XmlElement("Parentprovalueid")]
        public int Parentprovalueid { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// As a bool this element accepts only true, false, 1 or 0; any other text stops
        /// XmlSerializer.
        /// </summary>
        [XmlElement("Allownull")]
        public bool Allownull { get; set; }

        [XmlElement("Valuetype")]
        public int Valuetype { get; set; }

        [XmlElement("Cssselection")]
        public string Cssselection { get; set; }

        [XmlElement("Issellpro")]
        public bool Issellpro { get; set; }

        /// <summary>
        /// Needs XML date-time text; an empty element makes deserialization throw.
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Isconfirm")]
        public bool Isconfirm { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }

        [XmlElement("Propertytype")]
        public int Propertytype { get; set; }

        [XmlElement("Parentlevel")]
        public int Parentlevel { get; set; }

        [XmlElement("Levels")]
        public int Levels { get; set; }

        [XmlElement("Ver")]
        public int Ver { get; set; }

        /// <summary>
        /// Typed as int, so any integer text deserializes, including values other than 0 and 1.
        /// </summary>
        [XmlElement("Isnew")]
        public int Isnew { get; set; }

        [XmlElement("ParentPropertyValue")]
        public string ParentPropertyValue { get; set; }

        [XmlElement("Keys")]
        public string Keys { get; set; }

        [XmlElement("IsAllowalias")]
        public int IsAllowalias { get; set; }

        [XmlElement("Iscolorprop")]
        public int Iscolorprop { get; set; }

        [XmlElement("Maxlength")]
        public int Maxlength { get; set; }

        [XmlElement("Maxnum")]
        public int Maxnum { get; set; }

        [XmlElement("Hint")]
        public string Hint { get; set; }

        [XmlElement("Pattern")]
        public string Pattern { get; set; }

    }
}
