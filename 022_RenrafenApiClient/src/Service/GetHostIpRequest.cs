/*
 * Post request for a host's domain. The constructor sets RequestPath to
 * "api/GetHostIpHandler.ashx", and HostName is sent under the name "hostName".
 */
namespace Renrafen.ApiClient.Service
{
    /// <summary>
    /// 获得EbayHost的请求的域名
    /// </summary>
    public class GetHostIpRequest : BaseRequestForPost
    {
        /// <summary>
        /// 生成api访问相关的request请求
        /// </summary>
        public GetHostIpRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/GetHostIpHandler.ashx";
        }
        /// <summary>
        /// 获取Host的项目的域名hostName
        /// </summary>
        [RequestStringField("hostName")]
        public string HostName
        {
            get;
            set;
        }
    }


}
