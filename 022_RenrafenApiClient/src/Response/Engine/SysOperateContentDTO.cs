using System;
using Renrafen.ApiClient.Response;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Engine
{
    /// <summary>
    /// 操作内容
    /// </summary>
    [Serializable]
    public class SysOperateContentDTO : BaseDTO
    {
      
        /// <summary>
        /// Id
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
        /// 编码
        /// </summary>
        [XmlElement("Code")]
        public string Code { get; set; }

        /// <summary>
        /// 枚举编码
        /// </summary>
        [XmlElement("Enumcode")]
        public string Enumcode { get; set; }

        /// <summary>
        /// 表名
        /// </summary>
        [XmlElement("Tablename")]
        public string Tablename { get; set; }

        /// <summary>
        /// 字段名
        /// </summary>
        [XmlElement("Fieldname")]
        public string Fieldname { get; set; }

        /// <summary>
        /// 是否地址
        /// </summary>
        [XmlElement("Isaddr")]
        public bool Isaddr { get; set; }

        /// <summary>
        /// 地址层级
        /// </summary>
        [XmlElement("Addrlevel")]
        public int Addrlevel { get; set; }

        /// <summary>
        /// 是否商品分类
        /// </summary>
        [XmlElement("Isprdsort")]
        public bool Isprdsort { get; set; }

        /// <summary>
        /// 是否关键字
        /// </summary>
        [XmlElement("Iskey")]
        public bool Iskey { get; set; }

        /// <summary>
        /// 是否商品属性
        /// </summary>
        [XmlElement("Isprdproperty")]
        public bool Isprdproperty { get; set; }

        /// <summary>
        /// 是否状态
        /// </summary>
        [XmlElement("Isstate")]
        public bool Isstate { get; set; }

        /// <summary>
        /// 使用范围
        /// </summary>
        [XmlElement("Usescope")]
        public int Usescope { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }

        /// <summary>
        /// 是否需要特殊操作
        /// </summary>
        [XmlElement("Needspecialope")]
        public bool Needspecialope { get; set; }

        /// <summary>
        /// 是否需要特殊采集
        /// </summary>
        [XmlElement("Needspecialgather")]
        public bool Needspecialgather { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [XmlElement("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 是否区域
        /// </summary>
        [XmlElement("Isdistrict")]
        public bool Isdistrict { get; set; }

        /// <summary>
        /// 地区层级
        /// </summary>
        [XmlElement("Districtlevel")]
        public int Districtlevel { get; set; }

        /// <summary>
        /// 是否需要拆分
        /// </summary>
        [XmlElement("Needsplit")]
        public bool Needsplit { get; set; }
    }
}
