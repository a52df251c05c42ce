/*
 * Asks API/Service/UpdatePropertyByPrdSortId.ashx for property updates of one product sort. It
 * sends the login sequence, the product sort id and the time of the last incremental update as
 * string fields.
 */
namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 更新产品类目属性请求
    /// </summary>
    public class UpdatePropertyByPrdSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 密文
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 产品类目ID
        /// </summary>
        [RequestStringField("prdSortId")]
        public string PrdSortId { get; set; }

        /// <summary>
        /// 增量更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        public UpdatePropertyByPrdSortIdRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "API/Service/UpdatePropertyByPrdSortId.ashx";
        }
    }
}
