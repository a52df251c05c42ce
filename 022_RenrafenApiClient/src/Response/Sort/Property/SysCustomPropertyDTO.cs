/*
 * XML-mapped record of ids and texts for a custom property value. Every member is bound by
 * XmlElement to an element named exactly like the property, and XmlSerializer matches element
 * names case-sensitively. Unlike the DTOs deriving from BaseDTO, this class has no base class.
 * Missing int elements leave 0 and missing strings leave null, so a 0 id cannot be told apart from
 * an absent one.
 */
using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    ///<summary>
    /// 请求API的JSON数据的元素类型
    /// 商品类别商品属性自定义属性值表 
    ///</summary>
    [Serializable()]
    public class SysCustomPropertyDTO
    {
        /// <summary>
        ///ID
        /// </summary>
        [XmlElement("Id")]
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        ///sysid
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid
        {
            get;
            set;
        }

        /// <summary>
        ///syssortid
        /// </summary>
        [XmlElement("Syssortid")]
        public int Syssortid
        {
            get;
            set;
        }

        /// <summary>
        ///syspropertyid
        /// </summary>
        [XmlElement("Syspropertyid")]
        public int Syspropertyid
        {
            get;
            set;
        }

        /// <summary>
        ///syspropertyvalueid
        /// </summary>
        [XmlElement("Syspropertyvalueid")]
        public int Syspropertyvalueid
        {
            get;
            set;
        }

        /// <summary>
        ///propertyvalue
        /// </summary>
        [XmlElement("Propertyvalue")]
        public string Propertyvalue
        {
            get;
            set;
        }

        /// <summary>
        ///customproperty
        /// </summary>
        [XmlElement("Customproperty")]
        public string Customproperty
        {
            get;
            set;
        }

        /// <summary>
        ///modifytime
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime
        {
            // Parsed by XmlSerializer as xs:dateTime; a missing element leaves DateTime.MinValue.
            get;
            set;
        }

        /// <summary>
        ///del
        /// </summary>
        [XmlElement("Del")]
        public int Del
        {
            get;
            set;
        }

    }
}
