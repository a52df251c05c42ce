/*
 * Builds the request for the cloud-snatch start check. The constructor passes the domain to the
 * base class and sets RequestPath to "API/NeedStartCloudSnatch.ashx". The caller then fills Mac
 * and UserName, which are tagged to be sent as "mac" and "userName".
 */
using Renrafen.ApiClient.Response.CloudSnatch;
namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// API单页请求
    /// </summary>
    public class NeedStartCloudSnatchRequest : BaseRequestForCloudSnatch
    {
        /// <summary>
        /// 响应请求的API构造函数
        /// </summary>
        public NeedStartCloudSnatchRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "API/NeedStartCloudSnatch.ashx";
        }
        /// <summary>
        /// 电脑Mac地址
        /// </summary>
        [RequestStringField("mac")]
        public string Mac
        {
            get;
            set;
        }

        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("userName")]
        public string UserName
        {
            get;
            set;
        }

    }
}
