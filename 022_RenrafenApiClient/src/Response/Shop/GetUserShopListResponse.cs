/*
 * Shop-list response. ShopList is read from a "ShopList" wrapper whose children are "UserShopDTO"
 * elements; if the wrapper is absent, ShopList stays null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 查询用户店铺列表的响应
    /// </summary>
    [Serializable()]
    public class GetUserShopListResponse : BaseResponseForSop
    {
        /// <summary>
        /// 用户店铺列表
        /// </summary>
        [XmlArray("ShopList")]
        [XmlArrayItem("UserShopDTO")]
        public List<UserShopDTO> ShopList
        {
            get;
            set;
        }
    }
}
