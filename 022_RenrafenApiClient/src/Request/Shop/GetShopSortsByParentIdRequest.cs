/*
 * Get request for the shop sorts under one parent in one shop; both ids are ints keyed parentId
 * and shopId.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    public class GetShopSortsByParentIdRequest : BaseGetRequest<GetShopSortsByParentIdResponse>
    {
        [RequestStringField("parentId", true)]
        public int ParentId { get; set; }
        [RequestStringField("shopId", true)]
        public int ShopId { get; set; }
        public GetShopSortsByParentIdRequest(string domainName)
            : base(domainName)
        {
            // The Op uses the ShopSort prefix, not Shop.
            Op = "Renrafen.Sop.ShopSort.GetShopSortsByParentId";
        }
    }
}
