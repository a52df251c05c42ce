/*
 * Describes a net-shop service call for a category's default property values, keyed by the login
 * sequence and system category id, with LastUpdateTime also sent as a plain string. Each value
 * goes out under the name in its attribute, and the constructor only fixes the handler path
 * relative to the domain.
 */
namespace Renrafen.ApiClient.NetShop
{
    public class UpdatePropertyDefValueBySysSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 类目id
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName">域名</param>
        public UpdatePropertyDefValueBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            RequestPath = "API/Service/UpdatePropertyDefValueBySysSortId.ashx";
        }

    }

}
