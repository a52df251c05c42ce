/*
 * Holds one product detail entry, a text field and an image field, each bound by XmlSerializer to
 * its own element.
 */
using System.Xml.Serialization;
using System;
namespace ObdeBex.Domain.Item
{
    [Serializable]
	public class ProductGoodsDetailData : MObject
	{
        /// <summary>
        /// 商品:产品描述
        /// </summary>
        [XmlElement("txt")]
        public string Txt { get; set; }

        /// <summary>
        /// 商品:图片链接
        /// </summary>
        [XmlElement("img")]
        public string Img { get; set; }
    }
}
