/*
 * Maps the kdt.shop.basic.get reply. The shop ID is read from the sid field inside response,
 * through the Xml element names.
 */
using System.Xml.Serialization;

namespace ObdeBex.Response.Shop
{
    ///<summary>
    /// kdt.shop.basic.get 的响应
    ///</summary>
    public class GetShopResponse : MResponse
    {
        [XmlElement("response")]
        public GetShopResponseChild Response { get; set; }
    }

    public class GetShopResponseChild
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        [XmlElement("sid")]
        public string Id { get; set; }
    }
}
