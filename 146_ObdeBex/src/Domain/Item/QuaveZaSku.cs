using System;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品的一个SKU
    /// </summary>
    [Serializable]
    public class QuaveZaSku : MObject
    {
        /// <summary>
        /// SKU ID
        /// </summary>
        [XmlElement("sku_id")]
        public long SkuId { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        [XmlElement("quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// SKU的规格属性（JSON数组，每项为 NewItemSku）
        /// </summary>
        [XmlElement("properties_name_json")]
        public string PropertiesNameJson { get; set; }
    }
}
