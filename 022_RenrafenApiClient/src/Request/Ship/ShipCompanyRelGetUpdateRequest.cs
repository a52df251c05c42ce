/*
 * Request for shipping company relation data. It hands the domain to BaseGetUpdateRequest, typed
 * to GetSysShipCompanyRelListResponse, and sets only Op; all other request behaviour comes from
 * that base class.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Ship
{
    /// <summary>
    /// 快递公司关系数据读接口
    /// </summary>
    public class ShipCompanyRelGetUpdateRequest : BaseGetUpdateRequest<Response.Ship.GetSysShipCompanyRelListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public ShipCompanyRelGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Ship.ShipCompanyRel.GetUpdate";
        }

        #endregion
    }
}
