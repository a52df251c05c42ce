/*
 * Request for product property data. It hands the domain to BaseGetUpdateRequest, typed to
 * GetSysSysPropertyListResponse, and sets only Op; all other request behaviour comes from that
 * base class.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    /// <summary>
    /// 商品属性数据读接口
    /// </summary>
    public class SysPropertyGetUpdateRequest : BaseGetUpdateRequest<Response.Sort.Property.GetSysSysPropertyListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public SysPropertyGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Sort.Property.SysProperty.GetUpdate";
        }

        #endregion
    }
}
