/*
 * Login request typed to LoginResponse; the user name, password and user type are tagged as
 * request string fields under the same names.
 */
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    public class LoginRequest : BaseRequest<LoginResponse>
    {


        /// <summary>
        /// UserName
        /// </summary>
        [RequestStringField("UserName", true)]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// Password
        /// </summary>
        [RequestStringField("Password", true)]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// UserType
        /// </summary>
        [RequestStringField("UserType", true)]
        public int UserType
        {
            get;
            set;
        }

        /// <summary>
        /// Only sets the operation name; the domain goes to the base request.
        /// </summary>
        public LoginRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Login.Login";
        }
    }
}
