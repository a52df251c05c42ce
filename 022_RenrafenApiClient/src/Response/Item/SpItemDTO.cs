using System;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Item
{
    /// <summary>
    /// 商品库商品(按请求的Fields返回的字段)
    /// </summary>
    [Serializable]
    public class SpItemDTO : BaseDTO
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        [XmlElement("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 店铺编号
        /// </summary>
        [XmlElement("Shopid")]
        public int Shopid { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// 店铺分类编号
        /// </summary>
        [XmlElement("Shopsortids")]
        public string Shopsortids { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        [XmlElement("Isrmd")]
        public string Isrmd { get; set; }
    }
}
