using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.District
{
	/// <summary>
	/// District tree node: Parentid links to the parent row, Levels gives the depth and Orders
	/// sorts siblings; Del is a flag and Ver a version number.
	/// </summary>
	[Serializable]
	public class SysSysDistrictDTO : BaseDTO
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 自动注入编号
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// 父类型
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid { get; set; }

        /// <summary>
        /// 父名称
        /// </summary>
        [XmlElement("Parent")]
        public string Parent { get; set; }

        /// <summary>
        /// 地域代码
        /// </summary>
        [XmlElement("Districtcode")]
        public string Districtcode { get; set; }

        /// <summary>
        /// 地域名称
        /// </summary>
        [XmlElement("District")]
        public string District { get; set; }

        /// <summary>
        /// 层级
        /// </summary>
        [XmlElement("Levels")]
        public int Levels { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 同级排序
        /// </summary>
        [XmlElement("Orders")]
        public int Orders { get; set; }

        /// <summary>
        /// 是否已删除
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
