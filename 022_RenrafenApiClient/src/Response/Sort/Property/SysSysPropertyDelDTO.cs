/*
 * Holds one record that XML parsing fills from the Id, Syspropertyid, Sortid and Modifytime
 * elements; it does not derive from BaseDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 属性删除DTO
    /// </summary>
    [Serializable]
    public class SysSysPropertyDelDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }
        [XmlElement("Syspropertyid")]
        public int Syspropertyid { get; set; }
        [XmlElement("Sortid")]
        public int Sortid { get; set; }
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
}
