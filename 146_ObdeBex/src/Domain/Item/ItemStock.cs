using System.Xml.Serialization;
using System;
namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// Stock of one sku. The first and second sku property values arrive under elements named 1st
    /// and 2rd and map to Onest and Tword. Price is a decimal here, while order amounts are
    /// strings.
    /// </summary>
    [Serializable]
	public class ItemStock : MObject
	 {
        /// <summary>
        /// 商品:sku id
        /// </summary>
        [XmlElement("sku_id")]
		public long SkuId { get; set; }

        /// <summary>
        /// 商品:sku属性值
        /// </summary>
        [XmlElement("1st")]
        public string Onest { get; set; }

        /// <summary>
        /// 商品:sku属性值
        /// </summary>
        [XmlElement("2rd")]
        public string Tword { get; set; }

        /// <summary>
        /// 商品:sku库存
        /// </summary>
        [XmlElement("repertory")]
        public int Repertory { get; set; }

        /// <summary>
        /// 商品:商家编码
        /// </summary>
        [XmlElement("goods_code")]
        public string GoodsCode { get; set; }

        /// <summary>
        /// 商品:颜色类型
        /// </summary>
        [XmlElement("color")]
        public string Color { get; set; }

        /// <summary>
        /// 商品:尺寸类型
        /// </summary>
        [XmlElement("size")]
        public string Size { get; set; }

        /// <summary>
        /// 商品:价格
        /// </summary>
        [XmlElement("price")]
        public decimal Price { get; set; }
    }
}
