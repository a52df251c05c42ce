/*
 * Request for system configuration data. It hands the domain to BaseGetUpdateRequest, typed to
 * GetSysSysConfigListResponse, and sets only Op; all other request behaviour comes from that base
 * class.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Config
{
    /// <summary>
    /// 系统配置数据读接口
    /// </summary>
    public class SysConfigGetUpdateRequest : BaseGetUpdateRequest<Response.Config.GetSysSysConfigListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public SysConfigGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Config.SysConfig.GetUpdate";
        }

        #endregion
    }
}
