/*
 * Holds one property key-name record that XmlSerializer fills from the Id, Modifytime, KeyName and
 * Del elements, each element named like its property.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
    /// <summary>
    /// Unlike the DTOs near it, this class extends no base type and has no Serializable attribute.
    /// </summary>
    public class Sys_propertyKeyNameDTO
    {
        /// <summary>
        ///  主键
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 属性名称
        /// </summary>
        [XmlElement("KeyName")]
        public string KeyName { get; set; }

        /// <summary>
        /// 有效性
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
