/*
 * Describes a member.get call whose only business parameter is the member ID.
 */
using System.Collections.Generic;
using Alibaba.Api;
using AlibabaSdk.Response;

namespace AlibabaSdk.Request
{
    /// <summary>
    /// member.get：按会员ID获取会员信息
    /// </summary>
    public class MemberGetRequest : IAlibabaRequest<MemberGetResponse>
    {
        /// <summary>
        /// 会员ID（登录名）
        /// </summary>
        public string MemberId { get; set; }

        public string GetApiName()
        {
            return "member.get";
        }

        public IDictionary<string, string> GetParameters()
        {
            AlibabaDictionary parameters = new AlibabaDictionary();
            // A null or empty MemberId is dropped, so the call is then sent without it.
            parameters.Add("memberId", this.MemberId);
            return parameters;
        }
    }
}
