/*
 * Requests updated shipping-company records through the shared get-update base class; the
 * operation name set in the constructor picks the server call.
 */
using Renrafen.ApiClient.Response.Ship;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Request.Ship
{
    public class SysShipCompanyGetUpdateRequest : BaseGetUpdateRequest<GetSysSysShipCompanyListResponse>
    {

        public SysShipCompanyGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Ship.SysShipCompany.GetUpdate";
        }
    }
}
