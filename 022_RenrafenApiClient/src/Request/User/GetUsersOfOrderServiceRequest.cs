/*
 * Request typed to GetUsersOfOrderServiceResponse that carries two string fields, Sequence and
 * ServiceCode, marked with the keys Sequence and serviceCode; the constructor sets Op to
 * User.GetUsersOfOrderService.
 */
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.User;
using Renrafen.CommonUtil;

namespace Renrafen.ApiClient.Request.User
{
    /// <summary>
    /// 获取定购此代码服务的用户列表
    /// </summary>
    public class GetUsersOfOrderServiceRequest : BaseRequest<GetUsersOfOrderServiceResponse>
    {

        /// <summary>
        /// 授权码
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 服务代码
        /// </summary>
        [RequestStringField("serviceCode", true)]
        public string ServiceCode { get; set; }

        /// <summary>
        /// Both string properties stay null until the caller assigns them.
        /// </summary>
        public GetUsersOfOrderServiceRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.User.GetUsersOfOrderService";
        }
    }
}
