/*
 * Builds the request for items waiting to be collected. The constructor hands the domain to the
 * base class and sets RequestPath to "API/WaitSnatchItemGetNew.ashx". Callers then set Mac,
 * UserName and LoginSequence, each tagged with the field name it is sent under.
 */
using Renrafen.ApiClient.Response.CloudSnatch;

namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 获取待采集商品请求
    /// </summary>
    public class WaitSnatchItemGetNewRequest : BaseRequestForCloudSnatch
    {
        /// <summary>
        /// 响应请求的API构造函数
        /// </summary>
        public WaitSnatchItemGetNewRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "API/WaitSnatchItemGetNew.ashx";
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

        /// <summary>
        /// 密文
        /// </summary>
        [RequestStringField("sequence")]
        public string LoginSequence
        {
            // Sent under "sequence", not under the property name, so the tag and the property name
            // must not be assumed to match.
            get;
            set;
        }
    }
}
