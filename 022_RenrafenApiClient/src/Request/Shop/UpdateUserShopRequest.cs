/*
 * Request built on BaseGetRequest for updating a user shop. The caller fills the login sequence,
 * shop id, refresh key, session key and re_expires_in. The reply is read as
 * UpdateUserShopResponse.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Shop;

namespace Renrafen.ApiClient.Request.Shop
{
    public class UpdateUserShopRequest : BaseGetRequest<UpdateUserShopResponse>
    {
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }
        [RequestStringField("shopId", true)]
        public int ShopId { get; set; }
        [RequestStringField("refreshKey", true)]
        public string RefreshKey { get; set; }
        [RequestStringField("sessionKey", true)]
        public string SessionKey { get; set; }
        /// <summary>
        /// ShopId and Re_expires_in are ints and stay 0 unless set.
        /// </summary>
        [RequestStringField("re_expires_in", true)]
        public int Re_expires_in { get; set; }
        public UpdateUserShopRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Shop.UpdateUserShop";
        }
    }
}
