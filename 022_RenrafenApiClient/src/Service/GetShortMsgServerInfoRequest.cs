/*
 * POST request to a fixed handler path on the given domain, sending the main service code and user
 * name as string fields named mainServiceCode and renrafenUserName.
 */
namespace Renrafen.ApiClient.Service
{
    public class GetShortMsgServerInfoRequest : BaseRequestForPost
    {
        /// <summary>
        /// 主服务的代码
        /// </summary>
        [RequestStringField("mainServiceCode")]
        public string MainServiceCode
        {
            get;
            set;
        }

        /// <summary>
        /// Sso账户用户名
        /// </summary>
        [RequestStringField("renrafenUserName")]
        public string RenrafenUserName
        {
            get;
            set;
        }

        public GetShortMsgServerInfoRequest(string domainName)
            : base(domainName)
        {
            // Only the relative path is set here; the domain goes to the base request.
            RequestPath = "api/Pay/GetShortMsgServerInfo.ashx";
        }
    }
}
