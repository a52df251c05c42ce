using System;
using System.Xml.Serialization;

namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// 商品上的一张图片
    /// </summary>
    [Serializable]
    public class ItemImageOpenModel : MObject
    {
        /// <summary>
        /// 图片ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }
    }
}
