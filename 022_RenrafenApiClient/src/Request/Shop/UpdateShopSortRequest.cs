/*
 * Asks the server to update the shop categories of one shop. It sends the login sequence and the
 * shop id under the parameter names in their attributes, and the constructor names the server
 * operation.
 */
using Renrafen.ApiClient.Response.Shop;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Request.Shop
{
    public class UpdateShopSortRequest : BaseGetRequest<UpdateShopSortResponse>
    {
        /// <summary>
        /// sequence
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 商铺Id
        /// </summary>
        [RequestStringField("shopId", true)]
        public int ShopId { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="domainName"></param>
        public UpdateShopSortRequest(string domainName)
            : base(domainName)
        {
            // This operation name is what tells the server which action to run.
            Op = "Renrafen.Sop.ShopSort.UpdateShopSort";
        }
    }
}
