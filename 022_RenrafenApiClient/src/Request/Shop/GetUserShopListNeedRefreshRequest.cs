/*
 * Get request for user shops that need a refresh. It reads its reply as GetUserShopListResponse,
 * and its sysId is a string.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    public class GetUserShopListNeedRefreshRequest : BaseGetRequest<GetUserShopListResponse>
    {
        [RequestStringField("sysId", true)]
        public string SysId { get; set; }
        public GetUserShopListNeedRefreshRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Shop.GetUserShopListNeedRefresh";
        }
    }
}
