/*
 * Builds a GET request that carries one shopId field and a fixed operation name set in the
 * constructor. The reply is deserialized as UpdateUserShopResponse, and BaseGetRequest does the
 * sending.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    /// <summary>
    /// 清除店铺授权码请求
    /// </summary>
    public class ClearShopAuthCodeRequest : BaseGetRequest<UpdateUserShopResponse>
    {
        [RequestStringField("shopId", true)]
        public int ShopId { get; set; }

        public ClearShopAuthCodeRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Shop.ClearShopAuthCode";
        }
    }
}
