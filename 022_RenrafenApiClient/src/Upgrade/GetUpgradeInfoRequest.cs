/*
 * Post request for upgrade information. The product code, current version, MAC address and startup
 * path are sent as text to api/GetUpgradeInfo.ashx under their RequestStringField names.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Upgrade
{
    /// <summary>
    /// 获取升级信息请求类
    /// </summary>
    public class GetUpgradeInfoRequest : BaseRequestForPost
    {
        /// <summary>
        /// 软件编码
        /// </summary>
        [RequestStringField("productCode")]
        public string ProductCode { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        [RequestStringField("curVersion")]
        public string CurVersion { get; set; }

        /// <summary>
        /// mac地址
        /// </summary>
        [RequestStringField("mac")]
        public string Mac { get; set; }

        /// <summary>
        /// 启动路径
        /// </summary>
        [RequestStringField("startupPath")]
        public string StartupPath { get; set; }

        /// <summary>
        /// Sent as needReturnFiles; because it is a string rather than a bool, the caller sets its
        /// exact text.
        /// </summary>
        [RequestStringField("needReturnFiles")]
        public string NeedReturnFiles { get; set; }



        /// <summary>
        /// 初始化请求类
        /// </summary>
        /// <param name="domainName">域名</param>
        public GetUpgradeInfoRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "api/GetUpgradeInfo.ashx";
        }
    }
}
