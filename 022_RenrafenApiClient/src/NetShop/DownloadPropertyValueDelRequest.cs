/*
 * Fetches property-value deletion records from API/property/DownloadPropertyValueDel.ashx under
 * the given domain. It sends the last update id and time and the localized system sort id as
 * string fields.
 */
namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// /API/property/DownloadPropertyValueDel.ashx地址的API：下载属性值删除数据
    /// </summary>
    public class DownloadPropertyValueDelRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 最后一次更新标识
        /// </summary>
        [RequestStringField("lastUpdateId")]
        public string LastUpdateId { get; set; }

        /// <summary>
        /// 最后一次更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 本地化系统分类的Id
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        public DownloadPropertyValueDelRequest(string domainName)
            : base(domainName)
        {
            // Set in the constructor, so every instance targets this path.
            RequestPath = "API/property/DownloadPropertyValueDel.ashx";
        }
    }
}
