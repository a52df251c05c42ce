/*
 * Describes a net-shop service call that fetches property info for one product category. The
 * constructor sets the handler path relative to the domain, and the login sequence and category id
 * are sent as the "sequence" and "prdSortId" string fields.
 */
namespace Renrafen.ApiClient.NetShop
{
    public class DownloadPropertyInfoByPrdSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 序列号
        /// </summary>
         [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
         [RequestStringField("prdSortId")]
        public string PrdSortId { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName">域名</param>
        public DownloadPropertyInfoByPrdSortIdRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/Service/DownloadPropertyInfoByPrdSortId.ashx";

        }
    }
}
