/*
 * Response that bundles four lists: properties, property values, custom properties and
 * product-property relations. Each list is read from its own wrapper element with a fixed child
 * element name, and BaseResponseForSop supplies the shared fields.
 */
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response.SortMapping.Property;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 根据系统分类获取有效的属性、属性值、自定义属性及产品属性关系(不含删除列表)
    /// </summary>
    [Serializable()]
    public class GetValidSysPropertyListBySortIdResponse : BaseResponseForSop
    {
        /// <summary>
        /// No list has an initializer, so a list stays null when its wrapper element is missing
        /// from the reply; check for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlArray("PropertyList")]
        [System.Xml.Serialization.XmlArrayItem("Property")]
        public List<SysSysPropertyDTO> PropertyList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArray("PropertyValueList")]
        [System.Xml.Serialization.XmlArrayItem("PropertyValue")]
        public List<SysSysPropertyValueDTO> PropertyValueList
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlArray("CustomPropertyList")]
        [System.Xml.Serialization.XmlArrayItem("CustomProperty")]
        public List<SysCustomPropertyDTO> CustomPropertyList
        {
            get;
            set;
        }

        /// <summary>
        /// The wrapper and item names match those in GetValidListByPrdSortIdListResponse, so both
        /// responses map relations to SysPrdPropertyRelDTO the same way.
        /// </summary>
        [System.Xml.Serialization.XmlArray("PrdPropertyRelList")]
        [System.Xml.Serialization.XmlArrayItem("PrdPropertyRel")]
        public List<SysPrdPropertyRelDTO> PrdPropertyRelList
        {
            get;
            set;
        }
    }
}
