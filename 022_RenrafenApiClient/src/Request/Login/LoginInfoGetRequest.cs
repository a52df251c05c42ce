/*
 * Get request for login info; the only setup is fixing Op and typing the reply as
 * LoginInfoGetResponse.
 */
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    public class LoginInfoGetRequest : BaseGetRequest<LoginInfoGetResponse>
    {
        public LoginInfoGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Login.GetLoginInfo";
        }
    }
}
