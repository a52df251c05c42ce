using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 卖家分类跟分类系统分类映射返回
    /// </summary>
    [Serializable]
    public class UserSortRelGetListResponse : BaseResponseForSop
    {
        /// <summary>
        /// 卖家分类跟分类系统分类映射列表
        /// </summary>
        [XmlArray("UserSortRelList")]
        [XmlArrayItem("UserSortRel")]
        public List<UserSortRelDTO> UserSortRelList { get; set; }
    }
}
