using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 默认值映射实体
    /// </summary>
    [Serializable]
    public class SysProductDefaultValueDTO
    {
        #region public virtual 属性

        /// <summary>
        /// 类型对象主键
        /// </summary>
        [XmlElement("Id")]
        public int Id  { get; set; }
        
        /// <summary>
        /// 版本ID
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }
        
        /// <summary>
        /// 排序ID
        /// </summary>
        [XmlElement("Sortid")]
        public int Sortid { get; set; }
        
        /// <summary>
        /// 属性Id
        /// </summary>
        [XmlElement("Prdpropertyid")]
        public int Prdpropertyid { get; set; }
        
        /// <summary>
        /// 属性值ID
        /// </summary>
        [XmlElement("Prdpropertyvalueid")]
        public int Prdpropertyvalueid { get; set; }
        
        /// <summary>
        /// 属性值,就是ERP匹配ID那一块
        /// 匹配ID和匹配值相等 属性值为已知
        /// 匹配ID 为空 属性值为已知
        /// 匹配ID 不为空 并且匹配值不相等 则为未知 还要验证这个匹配id值 是否排除最近的历史记录值
        /// 默认值记录历史序列
        /// </summary>
        [XmlElement("Prdpropertyvalue")]
        public string Prdpropertyvalue { get; set; }
        
        /// <summary>
        /// 默认值
        /// </summary>
        [XmlElement("Defaultvalue")]
        public string Defaultvalue { get; set; }
        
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
        
        /// <summary>
        /// 属性值
        /// </summary>
        [XmlElement("Propertystr")]
        public string Propertystr { get; set; }
        
        /// <summary>
        /// 默认值
        /// </summary>
        [XmlElement("Defaultvaluestr")]
        public string Defaultvaluestr { get; set; }
        
        /// <summary>
        /// 是否已确认
        /// </summary>
        [XmlElement("Isconfirm")]
        public int Isconfirm { get; set; }
        
        /// <summary>
        /// 版本号
        /// </summary>
        [XmlElement("Ver")]
        public int Ver { get; set; }
        
        #endregion
    }
}
