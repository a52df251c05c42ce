/*
 * Asks the cloud snatch service for items waiting to be snatched. The caller is identified by MAC
 * address, user name and login sequence, and the constructor binds the request to one endpoint
 * path.
 */
using System.Xml.Serialization;

namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 获取等待抢购的宝贝
    /// </summary>
    public class WaitSnatchItemGetRequest : BaseRequestForCloudSnatch
    {
         /// <summary>
        /// 网卡MAC地址
        /// </summary>
        [RequestStringField("mac", false)]
        public string Mac { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [RequestStringField("userName", false)]
        public string UserName { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        [RequestStringField("sequence", false)]
        public string LoginSequence { get; set; }

        /// <summary>
        /// 构造宝贝抢夺请求
        /// </summary>
        /// <param name="domainName"></param>
        public WaitSnatchItemGetRequest(string domainName)
            : base(domainName)
        {
           // The endpoint is fixed here, so callers choose only the domain.
           RequestPath = "API/WaitSnatchItemGet.ashx";
        }
    }
}
