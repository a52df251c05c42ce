/*
 * Links a product category to its system category and to the category system's id, along with a
 * modification time, a validity flag and a version. Each value is bound from the XML element of
 * the same name, and the class inherits BaseDTO.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// Serializable covers only runtime serialization. XML binding comes from the XmlElement names,
    /// which keep the server's casing, such as Prdsortid.
    /// </summary>
    [Serializable]
    public class SysPrdSortRelDTO : BaseDTO
    {
        /// <summary>
        /// 拍拍分类系统ID
        /// </summary>
        [XmlElement("Prdsortid")]
        public int Prdsortid { get; set; }
        /// <summary>
        /// 拍拍系统分类系统ID
        /// </summary>
        [XmlElement("Prdsyssortid")]
        public int Prdsyssortid { get; set; }
        /// <summary>
        /// 分类系统分类系统ID
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 是否有效,0-有效，1-无效
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
        /// <summary>
        /// 类型版本
        /// </summary>
        [XmlElement("Ver")]
        public int Ver { get; set; }
    }
}
