using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrafen.ApiClient.Rop.SopToTop;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// 获取更新列表（根据系统分类）
    /// </summary>
    [Serializable]
    public class GetUpdateListBySysSortIdResponse : BaseResponseForSop
    {
        /// <summary>
        /// 属性默认值列表
        /// </summary>
        [XmlArray("DefaultValueList")]
        [XmlArrayItem("DefaultValue")]
        public List<SysProductDefaultValueDTO> DefaultValueList { get; set; }

        /// <summary>
        /// 属性默认值删除列表
        /// </summary>
        [XmlArray("DefaultValueDelList")]
        [XmlArrayItem("DefaultValueDel")]
        public List<SysProductDefaultValueDelDTO> DefaultValueDelList { get; set; }
    }
}
