/*
 * Posts only the optional login sequence to a fixed handler path, which the constructor sets after
 * the base has taken the domain name.
 */
namespace Renrafen.ApiClient.Upgrade
{
    public class GetToolProductCodeRequest : BaseRequestForPost
    {

        /// <summary>
        /// 登录请求标识，可选字段
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        public GetToolProductCodeRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/GetToolProductCode.ashx";
        }
    }
}
