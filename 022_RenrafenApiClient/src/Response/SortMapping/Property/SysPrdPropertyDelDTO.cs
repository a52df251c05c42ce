using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.SortMapping.Property
{
    /// <summary>
    /// 商品属性类别删除对应表
    /// </summary>
    [Serializable]
    public class SysPrdPropertyDelDTO
    {
        #region public virtual 属性

        /// <summary>
        /// 主键
        /// </summary>
        [XmlElement("Id")]
        public int Id  { get; set; }
        
        /// <summary>
        /// 商品属性ID
        /// </summary>
        [XmlElement("Prdpropertyid")]
        public int Prdpropertyid { get; set; }
        
        /// <summary>
        /// 商品类目ID
        /// </summary>
        [XmlElement("Prdsortid")]
        public int Prdsortid { get; set; }
        
        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("Modifytime")]
        public DateTime Modifytime { get; set; }
        
        #endregion
    }
}
