using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Alibaba.Api.Domain
{
    /// <summary>
    /// 产品（offer）
    /// </summary>
    [Serializable]
    public class Offer
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        [XmlElement("offerId")]
        public long offerId { get; set; }

        /// <summary>
        /// 产品详情页地址
        /// </summary>
        [XmlElement("detailsUrl")]
        public string DetailsUrl { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
        [XmlElement("postCategryId")]
        public long PostCategryId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        [XmlElement("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 单价（元）
        /// </summary>
        [XmlElement("unitPrice")]
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 产品图片
        /// </summary>
        [XmlElement("imageList")]
        public List<ProductImage> ImageList { get; set; }

        /// <summary>
        /// SKU图片（JSON：属性名对应一组 名称/图片地址）
        /// </summary>
        [XmlElement("skuPics")]
        public string SkuPics { get; set; }
    }
}
