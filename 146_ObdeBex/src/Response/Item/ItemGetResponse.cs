/*
 * Maps the kdt.item.get reply. The response object holds item, and the item holds its images and
 * SKUs. All field names come from the Xml attributes that XmlNameContractResolver reads.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ObdeBex.Domain.Item;

namespace ObdeBex.Response.Item
{
    ///<summary>
    /// kdt.item.get 的响应
    ///</summary>
    public class ItemGetResponse : MResponse
    {
        [XmlElement("response")]
        public ItemGetResponseChild Response { get; set; }
    }

    public class ItemGetResponseChild
    {
        [XmlElement("item")]
        public ItemOpenModel Item { get; set; }
    }

    /// <summary>
    /// 商品详情：图片和SKU
    /// </summary>
    public class ItemOpenModel
    {
        /// <summary>
        /// XmlArrayItem gives the inner name, so item_imgs may arrive as a bare array, as
        /// {"item_img":[...]} or as a single object. Each of these becomes a list.
        /// </summary>
        [XmlArray("item_imgs"), XmlArrayItem("item_img")]
        public IList<ItemImageOpenModel> ItemImgs { get; set; }

        [XmlArray("skus"), XmlArrayItem("sku")]
        public IList<QuaveZaSku> Skus { get; set; }
    }
}
