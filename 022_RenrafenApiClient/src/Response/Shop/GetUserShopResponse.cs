/*
 * Reply carrying one user shop, read from the UserShopDTO element.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    public class GetUserShopResponse : BaseResponseForSop
    {
        /// <summary>
        /// 用户店铺
        /// </summary>
        [XmlElement("UserShopDTO")]
        public UserShopDTO Shop { get; set; }
    }
}
