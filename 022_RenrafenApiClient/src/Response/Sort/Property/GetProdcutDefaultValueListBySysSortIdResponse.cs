using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Sort.Property
{
    /// <summary>
    /// GetProdcutDefaultValueListBySysSortIdResponse
    /// </summary>
    [Serializable]
    public class GetProdcutDefaultValueListBySysSortIdResponse : BaseResponseForSop
    {
        /// <summary>
        /// 默认属性列表
        /// </summary>
        [XmlArray("ProductDefaultValueList")]
        [XmlArrayItem("ProductDefaultValue")]
        public List<SysProductDefaultValueDTO> ProductDefaultValueList { get; set; }
    }
}
