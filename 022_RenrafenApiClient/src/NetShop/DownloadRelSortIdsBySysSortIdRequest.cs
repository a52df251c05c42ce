/*
 * Asks API/Service/DownloadRelSortIdsBySysSortId.ashx for the sorts related to one system sort id.
 * It sends the login sequence and sysSortId as string fields.
 */
namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 根据系统类目ID下载系统类目的关联数据请求
    /// </summary>
    public class DownloadRelSortIdsBySysSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 密文
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 系统类目ID
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        public DownloadRelSortIdsBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/Service/DownloadRelSortIdsBySysSortId.ashx";
        }
    }
}
