using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// sop数据拉取处理类型
    /// </summary>
    [Serializable]
    public class SysDataOpeTypeDTO : BaseDTO
    {
        /// <summary>
        /// id
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 内容类型
        /// </summary>
        [XmlElement("Contenttype")]
        public int Contenttype { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 类型值
        /// </summary>
        [XmlElement("Value")]
        public int Value { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        [XmlElement("Code")]
        public string Code { get; set; }

        /// <summary>
        /// 操作类型
        /// </summary>
        [XmlElement("Operatetype")]
        public int Operatetype { get; set; }
    }
}
