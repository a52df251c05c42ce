/*
 * Response that adds a shop's sort list to the common fields inherited from BaseResponseForSop.
 */
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Renrafen.ApiClient.Response.Shop
{
    /// <summary>
    /// 获取店铺全部分类的响应
    /// </summary>
    public class GetShopSortsByShopIdResponse : BaseResponseForSop
    {
        /// <summary>
        /// Each ShopSortDTO child inside the ShopSortList wrapper becomes one list entry.
        /// </summary>
        [XmlArray("ShopSortList")]
        [XmlArrayItem("ShopSortDTO")]
        public List<ShopSortDTO> ShopSortList { get; set; }
    }
}
