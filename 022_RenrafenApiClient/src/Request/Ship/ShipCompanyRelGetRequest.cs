/*
 * Requests the shipping company relation list: the base receives the domain, the constructor sets
 * the operation name, and the generic argument fixes the reply type.
 */
using Renrafen.ApiClient.Response.Ship;

namespace Renrafen.ApiClient.Request.Ship
{
    public class ShipCompanyRelGetRequest : BaseGetRequest<GetSysShipCompanyRelListResponse>
    {

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public ShipCompanyRelGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Ship.ShipCompanyRel.Get";
        }
    }
}
