using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.District
{
    /// <summary>
    /// 国家区域信息
    /// </summary>
    [Serializable]
    public class SysDistrictDTO : BaseDTO   
    {
        /// <summary>
        /// 主键
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }


        /// <summary>
        /// 上级区域id
        /// </summary>
        [XmlElement("Parentid")]
        public int Parentid { get; set; }


        /// <summary>
        /// 上级区域名称
        /// </summary>
        [XmlElement("Parent")]
        public string Parent { get; set; }


        /// <summary>
        /// 区域代码
        /// </summary>
        [XmlElement("Districtcode")]
        public string Districtcode { get; set; }


        /// <summary>
        /// 区域名称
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
        /// 排序id
        /// </summary>
        [XmlElement("Orders")]
        public int Orders { get; set; }


        /// <summary>
        /// 删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

    }
}
