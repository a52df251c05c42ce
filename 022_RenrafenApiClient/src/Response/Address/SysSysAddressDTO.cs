using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Address
{
    /// <summary>
    /// 2c采集地址DTO
    /// </summary>
    [Serializable]
    public class SysSysAddressDTO : BaseDTO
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
        /// 地区父ID
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        /// <summary>
        /// 地区父ids
        /// </summary>
        [XmlElement("Parent")]
        public string Parent { get; set; }

        /// <summary>
        /// 地区编码
        /// </summary>
        [XmlElement("Addrcode")]
        public string Addrcode { get; set; }

        /// <summary>
        /// 地区名称
        /// </summary>
        [XmlElement("Address")]
        public string Address { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        [XmlElement("Levels")]
        public int Levels { get; set; }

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
        /// 排序
        /// </summary>
        [XmlElement("Orders")]
        public int Orders { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Ver")]
        public int Ver { get; set; }
    }
}
