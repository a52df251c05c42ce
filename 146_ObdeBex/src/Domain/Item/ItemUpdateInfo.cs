using System.Xml.Serialization;
using System;
namespace ObdeBex.Domain.Item
{
    /// <summary>
    /// ItemUpdateInfo Data Structure.
    /// </summary>
    [Serializable]
	public class ItemUpdateInfo : MObject
	{
        /// <summary>
        /// 商品:微页面id
        /// </summary>
        [XmlElement("twitter_id")]
        public long TwitterId { get; set; }
    }
}
