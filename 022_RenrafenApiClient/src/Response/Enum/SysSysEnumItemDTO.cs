using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Enum
{
    /// <summary>
    /// 2C枚举项DTO
    /// </summary>
    [Serializable]
    public class SysSysEnumItemDTO : BaseDTO
    {
        /// <summary>
        /// 编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// sop 站点ID
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// 枚举类型编码
        /// </summary>
        [XmlElement("Enumtypecode")]
        public string Enumtypecode { get; set; }

        /// <summary>
        /// 枚举类型名称
        /// </summary>
        [XmlElement("Enumitemname")]
        public string Enumitemname { get; set; }

        /// <summary>
        /// 枚举项值
        /// </summary>
        [XmlElement("Value")]
        public string Value { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        [XmlElement("Sequence")]
        public int Sequence { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [XmlElement("Remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 数据更新时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 确认状态
        /// </summary>
        [XmlElement("Isconfirm")]
        public bool Isconfirm { get; set; }

        /// <summary>
        /// 1=删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Ver")]
        public int Ver { get; set; }
    }
}
