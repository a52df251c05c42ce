/*
 * Get request for one user shop, identified by the int key shopId and answered as
 * GetUserShopResponse.
 */
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    public class GetUserShopRequest : BaseGetRequest<GetUserShopResponse>
    {
        [RequestStringField("shopId", true)]
        public int shopId { get; set; }
        public GetUserShopRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Shop.GetUserShop";
        }
    }
}
