/*
 * Two serializable types: a product-property relation record linking a product category property
 * Id to a system category property Id, with system Id, system sort Id, deletion flag and modify
 * time; and a response extending BaseResponseForSop with a list of deleted relations, read from a
 * PrdPropertyRelDelList element wrapping PrdPropertyRelDel items of type SysPrdPropertyRelDelDTO.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Response.SortMapping.Property
{
    /// <summary>
    /// Unlike the other DTOs in these files, this type has no BaseDTO base, so it holds only the
    /// six members below.
    /// </summary>
    [Serializable]
    /// <summary>
    /// 商品属性关系
    /// </summary>
    public class SysPrdPropertyRelDTO 
    {
        /// <summary>
        /// 商品类目属性Id
        /// </summary>
        [XmlElement("Prdproid")]
        public int Prdproid { get; set; }

        /// <summary>
        /// 系统类目属性Id
        /// </summary>
        [XmlElement("Sysproid")]
        public int Sysproid { get; set; }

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
        /// 系统Id
        /// </summary>
        [XmlElement("Sysid")]
        public int Sysid { get; set; }
        
        /// <summary>
        /// 系统类目分类Id
        /// </summary>
        [XmlElement("Syssortid")]
        public int Syssortid { get; set; }

     
    }


    /// <summary>
    /// 获取已删除的商品属性关系响应
    /// </summary>
    [Serializable]
    public class GetSysPrdPropertyRelDelListResponse : BaseResponseForSop
    {
        /// <summary>
        /// 已删除的商品属性关系列表
        /// </summary>
        [XmlArray("PrdPropertyRelDelList")]
        [XmlArrayItem("PrdPropertyRelDel")]
        public List<SysPrdPropertyRelDelDTO> PrdPropertyRelDelList { get; set; }
    }
}
