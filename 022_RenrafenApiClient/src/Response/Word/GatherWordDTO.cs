using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Word
{
    /// <summary>
    /// 采集词汇
    /// </summary>
    [Serializable]
    public class GatherWordDTO : BaseDTO
    {
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 来源于哪个系统
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// 词汇
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 删除状态 0-未删除 1-已删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
