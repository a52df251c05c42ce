/*
 * Describes an incremental download request to the net-shop service: the constructor fixes the
 * handler path, and three string properties are sent as named request fields, two of them update
 * markers and one a sort id.
 */
namespace Renrafen.ApiClient.NetShop
{
    public class DownloadPropertyDelRequest : BaseRequestForNetShopService
    {

        ///<summary>
        /// 最后更新ID
        /// 用于增量更新，服务器端只下载晚于此条记录的数据
        ///</summary>
        [RequestStringField("lastUpdateId")]
        public string LastUpdateId { get; set; }

        ///<summary>
        /// 最后更新时间
        /// 用于增量更新，服务器端只下载晚于此条记录的数据
        ///</summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// Sent under the field name sysSortId next to the two update markers.
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public DownloadPropertyDelRequest(string domainName)
            : base(domainName)
        {
            // Assigned after the base constructor has run, so this relative path replaces any
            // value the base may have set.
            this.RequestPath = "API/property/DownloadPropertyDel.ashx";
        }
    }
}
