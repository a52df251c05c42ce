using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    /// <summary>
    /// 安全登陆
    /// </summary>
    public class LoginSafeRequest : BaseRequest<LoginResponse>
    {
        /// <summary>
        /// 账号
        /// </summary>
        [RequestStringField("UserName", true)]
        public string UserName { get; set; }

        /// <summary>
        /// 基础用户的帐户加密密码
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 用户类型
        /// </summary>
        [RequestStringField("UserType", true)]
        public int UserType { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public LoginSafeRequest(string domainName)
            : base(domainName)
        {
            // All three fields are marked required. Sequence holds the account's encrypted
            // password, not plain text, and is sent under the field name Sequence rather than a
            // password name.
            Op = "Renrafen.Sop.Login.LoginSafe";
        }
    }
}
