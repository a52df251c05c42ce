using System;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.Ship
{
    /// <summary>
    /// 物流模板
    /// </summary>
    [Serializable]
    public class SysShipTemplateDTO : BaseDTO
    {
        /// <summary>
        /// 记录编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }
        /// <summary>
        /// 物流公司编号
        /// </summary>
        [XmlElement("Shipcompanyid")]
        public int Shipcompanyid { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        [XmlElement("Shipcompanyname")]
        public string Shipcompanyname { get; set; }
        /// <summary>
        /// 背景图直接路径
        /// </summary>
        [XmlElement("Backgroundimage")]
        public string Backgroundimage { get; set; }
        /// <summary>
        /// 信息元素宽
        /// </summary>
        [XmlElement("Width")]
        public int Width { get; set; }
        /// <summary>
        /// 信息元素高
        /// </summary>
        [XmlElement("Height")]
        public int Height { get; set; }
        /// <summary>
        /// 是否基础容器，用于成立板块容器
        /// </summary>
        [XmlElement("Isbase")]
        public bool Isbase { get; set; }
        /// <summary>
        /// 是否系统模板，用户不允许变更
        /// </summary>
        [XmlElement("Issystemtemplate")]
        public bool Issystemtemplate { get; set; }
        /// <summary>
        /// 是否原形
        /// </summary>
        [XmlElement("Prototypeid")]
        public int Prototypeid { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }
    }
}
