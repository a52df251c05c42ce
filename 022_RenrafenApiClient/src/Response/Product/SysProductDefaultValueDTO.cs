using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Product
{
    /// <summary>
    /// 2C采集商品缺省值
    /// </summary>
    [Serializable]
    public class SysProductDefaultValueDTO : BaseDTO
    {
        /// <summary>
        /// 编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// sop站点ID
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }

        /// <summary>
        /// sop采集前台分类ID
        /// </summary>
        [XmlElement("Sortid")]
        public int Sortid { get; set; }

        /// <summary>
        /// sop采集前台分类属性ID
        /// </summary>
        [XmlElement("Prdpropertyid")]
        public int Prdpropertyid { get; set; }

        /// <summary>
        /// sop采集前台分类属性值ID
        /// </summary>
        [XmlElement("Prdpropertyvalueid")]
        public int Prdpropertyvalueid { get; set; }

        /// <summary>
        /// sop采集前台分类属性值
        /// </summary>
        [XmlElement("Prdpropertyvalue")]
        public string Prdpropertyvalue { get; set; }

        /// <summary>
        /// 缺省值
        /// </summary>
        [XmlElement("Defaultvalue")]
        public string Defaultvalue { get; set; }

        /// <summary>
        /// 数据更新时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 1=删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 前台分类属性值名称
        /// </summary>
        [XmlElement("Propertystr")]
        public string Propertystr { get; set; }

        /// <summary>
        /// 缺省值缺省值名称
        /// </summary>
        [XmlElement("Defaultvaluestr")]
        public string Defaultvaluestr { get; set; }

        /// <summary>
        /// 确认状态
        /// </summary>
        [XmlElement("Isconfirm")]
        public int Isconfirm { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [XmlElement("Ver")]
        public int Ver { get; set; }
    }
}
