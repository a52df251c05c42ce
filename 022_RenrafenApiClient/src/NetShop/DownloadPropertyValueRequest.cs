/*
 * Describes a property-value download for one category, sent as four string fields. The two
 * last-update fields let a caller resume from the final record of a previous run. The constructor
 * fixes the handler path under the given domain.
 */
namespace Renrafen.ApiClient.NetShop
{
    public class DownloadPropertyValueRequest : BaseRequestForNetShopService
    {

        /// <summary>
        /// 上次采集的最后id
        /// </summary>
        [RequestStringField("lastUpdateId")]
        public string LastUpdateId { get; set; }

        /// <summary>
        /// 上次采集的最后一条数据的更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 类目id
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        /// <summary>
        /// 是否只采品牌属性值，1是只采品牌属性
        /// </summary>
        [RequestStringField("isBrandProValue")]
        public string IsBrandProValue { get; set; }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName">域名</param>
        public DownloadPropertyValueRequest(string domainName)
            : base(domainName)
        {
            // This path sits under API/property, while the other net-shop requests shown use
            // API/Service.
            RequestPath = "API/property/DownloadPropertyValue.ashx";

        }
    }
}
