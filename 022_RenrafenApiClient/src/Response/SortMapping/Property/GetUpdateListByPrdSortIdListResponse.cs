using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;
using Renrafen.ApiClient.Response.Product;

namespace Renrafen.ApiClient.Response.SortMapping.Property
{
    /// <summary>
    /// 根据系统分类，产品分类获取更新列表
    /// </summary>
    [Serializable]
    public class GetUpdateListByPrdSortIdListResponse : BaseResponseForSop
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


        /// <summary>
        /// 删除系统属性列表
        /// </summary>
        [XmlArray("PrdPropertyDelList")]
        [XmlArrayItem("PrdPropertyDel")]
        public List<SysPrdPropertyDelDTO> PrdPropertyDelList { get; set; }

    }
}
