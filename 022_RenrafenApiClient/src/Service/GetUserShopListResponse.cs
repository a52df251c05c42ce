/*
 * Response carrying the user's shop list, read from a userShopList element with one userShop item
 * per entry, together with the AllowTaobao flag as text.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获取用户店铺列表响应类
    /// </summary>
    public class GetUserShopListResponse : BaseResponseForPost
    {
        /// <summary>
        /// 用户店铺列表
        /// </summary>
        [XmlArray("userShopList")]
        [XmlArrayItem("userShop")]
        public UserShop[] UserShopList;

        /// <summary>
        /// 是否允许淘宝
        /// </summary>
        [XmlElement("AllowTaobao")]
        public string AllowTaobao;

        public GetUserShopListResponse()
        {
        }

        /// <summary>
        /// Builds an error response by passing the code and message to BaseResponseForPost.
        /// </summary>
        public GetUserShopListResponse(string errorCode, string errorMessage)
            : base(errorCode, errorMessage)
        {
        }
    }
}
