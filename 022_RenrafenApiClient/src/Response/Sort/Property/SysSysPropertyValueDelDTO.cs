/*
 * Holds one record filled from XML elements named exactly like its properties; the capitalization
 * matters because XML element names are matched case-sensitively.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 属性值删除DTO
    /// </summary>
    [Serializable]
    public class SysSysPropertyValueDelDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }
        [XmlElement("Syspropertyvalueid")]
        public int Syspropertyvalueid { get; set; }
        [XmlElement("Sortid")]
        public int Sortid { get; set; }
        [XmlElement("Propertyid")]
        public int Propertyid { get; set; }
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
}
