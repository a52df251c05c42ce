/*
 * Request for shipping template print labels. It hands the domain to BaseGetRequest, typed to
 * GetSysShipTemplateLableListResponse, and sets only Op, which names a Get operation rather than
 * GetUpdate.
 */
using Renrafen.ApiClient.Tools;

namespace Renrafen.ApiClient.Request.Ship
{
    /// <summary>
    /// 快递模板打印数据读接口
    /// </summary>
    public class ShipTemplateLableGetRequest : BaseGetRequest<Response.Ship.GetSysShipTemplateLableListResponse>
    {
        #region 构造方法

        /// <summary>
        /// 初始类基类
        /// </summary>
        /// <param name="domainName">请求域名</param>
        public ShipTemplateLableGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Ship.ShipTemplateLable.Get";
        }

        #endregion
    }
}
