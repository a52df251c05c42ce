/*
 * The constructor sets Op to "Renrafen.Sop.Login.IsActive". UserName and Sequence are tagged
 * "UserName" and "Sequence" with IsToBase64 set. The generic base types the response as
 * IsActiveResponse, whose IsActive flag carries the answer.
 */
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    /// <summary>
    /// 查询用户是否激活请求
    /// </summary>
    public class IsActiveRequest : BaseRequest<IsActiveResponse>
    {
        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("UserName", true)]
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 密文
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence
        {
            get;
            set;
        }

        /// <summary>
        /// 生成api请求
        /// </summary>
        /// <param name="domainName"></param>
        public IsActiveRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Login.IsActive";
        }
    }
}
