using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    /// <summary>
    /// Lists shops for one user name; RenrafenUserName is its only field.
    /// </summary>
    public class GetUserShopListRequest : BaseGetRequest<GetUserShopListResponse>
    {
        [RequestStringField("renrafenUserName", true)]
        public string RenrafenUserName { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetUserShopListRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Shop.GetUserShopList";
        }

    }
}
