/*
 * Builds the request for property updates of one system category. The constructor sets RequestPath
 * to "API/Service/UpdatePropertyBySysSortId.ashx". The caller fills LoginSequence, SysSortId and
 * LastUpdateTime, tagged "sequence", "sysSortId" and "lastUpdateTime". All three are strings, so
 * the caller formats the category id and the time itself.
 */
using Renrafen.ApiClient.Response.NetShop;

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 更新系统平台属性请求
    /// </summary>
    public class UpdatePropertyBySysSortIdRequest : BaseRequestForNetShopService
    {
        /// <summary>
        /// 密文
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence
        {
            get;
            set;
        }

        /// <summary>
        /// 更新系统平台属性请求，系统品类ID
        /// </summary>
        [RequestStringField("sysSortId")]
        public string SysSortId
        {
            get;
            set;
        }

        /// <summary>
        /// 增量更新时间
        /// </summary>
        [RequestStringField("lastUpdateTime")]
        public string LastUpdateTime
        {
            get;
            set;
        }

        /// <summary>
        /// 生成api响应的url对象
        /// </summary>
        public UpdatePropertyBySysSortIdRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "API/Service/UpdatePropertyBySysSortId.ashx";
        }
    }
}
