using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Product;

namespace Renrafen.ApiClient.Response.SortMapping.Property
{
    /// <summary>
    /// 根据产品分类获取有效的产品属性及对应关系(不含删除列表)
    /// </summary>
    [Serializable]
    public class GetValidListByPrdSortIdListResponse : BaseResponseForSop
    {
        /// <summary>
        /// 系统属性列表
        /// </summary>
        [XmlArray("PrdPropertyList")]
        [XmlArrayItem("PrdProperty")]
        public List<SysPrdPropertyDTO> PrdPropertyList { get; set; }

        /// <summary>
        /// 系统属性对应关系表
        /// </summary>
        [XmlArray("PrdPropertyRelList")]
        [XmlArrayItem("PrdPropertyRel")]
        public List<SysPrdPropertyRelDTO> PrdPropertyRelList { get; set; }
    }
}
