/*
 * Asks for a user's product usage-time information. The user name and service code go out as
 * userName and serviceCode, and the reply parses as GetProductUseInfoResponse. It derives from
 * BaseRequest, not from a Get base.
 */
using Renrafen.ApiClient.Response.User;

namespace Renrafen.ApiClient.Request.User
{
    /// <summary>
    /// 获取用户产品的使用时间信息
    /// </summary>
    public class GetProductUseInfoRequest : BaseRequest<GetProductUseInfoResponse>
    {
        /// <summary>
        /// 用戶名
        /// </summary>
        [RequestStringField("userName", true)]
        public string UserName { get; set; }

        /// <summary>
        /// 产品编号
        /// </summary>
        [RequestStringField("serviceCode", true)]
        public string ServiceCode { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="domainName"></param>
        public GetProductUseInfoRequest(string domainName)
            : base(domainName)
        {
            // Both field names start lowercase, unlike the PascalCase field names of the other
            // Op-based requests here.
            Op = "Renrafen.Sop.User.GetProductUseInfo";
        }
    }
}
