using System.Xml.Serialization;

namespace Renrafen.ApiClient.CloudSnatch
{
    /// <summary>
    /// 宝贝抢夺任务认领,一个工作空闲时，向云端请求抢夺任务
    /// </summary>
    public class SnatchTaskAcceptRequest : BaseRequestForCloudSnatch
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
        /// 枚举1,抢夺类型 (BuyOrder = 1,//报单抢购 ErpOrder=2//抢ERP订单)
        /// </summary>
        [RequestStringField("sysId", false)]
        public string SysId { get; set; }
        /// <summary>
        /// //抢宝贝的宝贝ID结合Sysid==1时有效
        /// </summary>
        [RequestStringField("itemOnlineKeys", false)]
        public string ItemOnlineKeys { get; set; }
        /// <summary>
        /// 构造抢宝贝
        /// </summary>
        /// <param name="domainName"></param>
        public SnatchTaskAcceptRequest(string domainName)
            : base(domainName)
        {
            // Path relative to the domain given to the base class; sends the machine MAC, user and
            // sequence when a worker asks for a task.
            RequestPath = "API/SnatchTaskAccept.ashx";
        }
    }
}
