/*
 * Requests the sorts of one shop, with Op fixed in the constructor. ShopId goes out under the key
 * "shopId"; as an int it is sent even when left at 0.
 */
using Renrafen.ApiClient.Response.Shop;
using Renrafen.ApiClient.Attributes;

namespace Renrafen.ApiClient.Request.Shop
{
    /// <summary>
    /// 通过店铺ID查询分类信息
    /// </summary>
    public class GetShopSortsByShopIdRequest : BaseGetRequest<GetShopSortsByShopIdResponse>
    {
        public GetShopSortsByShopIdRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.ShopSort.GetShopSortsByShopId";
        }

        /// <summary>
        /// 店铺ID
        /// </summary>
        [RequestStringField("shopId", true)]
        public int ShopId { get; set; }
    }
}
