using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort
{
    ///<summary>
    /// API响应
    /// 返回本类目节点及上下级节点的属性和属性值的根节点名和子节点名
    ///</summary>
    [Serializable()]
    public class Sys_propertyKeyNameResponse : BaseResponseForSop
    {
        /// <summary>
        /// 根据sort_id查询sys_sort所属的节点【一个】
        /// </summary>
        [XmlArrayItem("SysPropertyKeyName")]
        [XmlArray("SysPropertyKeyNameList")]
        public List<Sys_propertyKeyNameDTO> Sys_propertyKeyNameList { get; set; }

        /// <summary>
        /// 根据sys的parent拿到所有父亲节点
        /// </summary>
        [XmlArray("SysPropertyChildNameList")]
        [XmlArrayItem("SysPropertyChildName")]
        public List<Sys_propertyChildNameDTO> Sys_propertyChildNameList { get; set; }

        /// <summary>
        /// 类目属性值的父亲节点【根节点】
        /// </summary>
        [XmlArray("SysPropertyValueKeyNameList")]
        [XmlArrayItem("SysPropertyValueKeyName")]
        public List<Sys_propertyValueKeyNameDTO> Sys_propertyValueKeyNameList { get; set; }

        /// <summary>
        /// 根据connsys的parent一直往上掉查询类目属性值的所有父亲节点【路径节点】
        /// </summary>
        [XmlArrayItem("SysPropertyValueChildName")]
        [XmlArray("SysPropertyValueChildNameList")]
        public List<Sys_propertyValueChildNameDTO> Sys_propertyValueChildNameList { get; set; }
    }
}
