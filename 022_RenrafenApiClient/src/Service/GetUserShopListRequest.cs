/*
 * Defines a serializable post request that sends the login sequence as the "sequence" string
 * field. The request goes to a fixed user-shop path or to a path supplied by the caller.
 */
using System;
namespace Renrafen.ApiClient.Service
{


    /// <summary>
    /// 用户请求-店铺管理-获取用户已授权的店铺列表
    /// </summary>
    [Serializable]

    public class GetUserShopListRequest : BaseRequestForPost
    {
        /// <summary>
        /// 获取或设置登录序列号
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 构建一个给定服务器域名的请求对象
        /// </summary>
        /// <param name="domainName">服务器域名</param>
        public GetUserShopListRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/UserShop/GetUserShopByUserId.ashx";
        }
        /// <summary>
        /// Lets callers replace the default path; requestPath is stored exactly as given, so it
        /// must match the form the default path uses.
        /// </summary>
        public GetUserShopListRequest(string domainName, string requestPath)
            : base(domainName)
        {
            this.RequestPath = requestPath;
        }
    }

}
