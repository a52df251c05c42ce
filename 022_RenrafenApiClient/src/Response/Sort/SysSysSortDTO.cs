/*
 * XML-mapped system sort record that derives from BaseDTO. It carries ids, a name, a path, keys, a
 * bool flag, a modify time and Del.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
    /// <summary>
    /// 系统分类
    /// </summary>
    [Serializable]
    public class SysSysSortDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 分类路径
        /// </summary>
        [XmlElement("Path")]
        public string Path { get; set; }

        [XmlElement("Keys")]
        public string Keys { get; set; }

        /// <summary>
        /// Parsed as xs:boolean, so the element must read true, false, 1 or 0.
        /// </summary>
        [XmlElement("IsNewSellPro")]
        public bool IsNewSellPro { get; set; }

        /// <summary>
        /// An absent element leaves DateTime.MinValue; a malformed value makes deserialization
        /// fail.
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
