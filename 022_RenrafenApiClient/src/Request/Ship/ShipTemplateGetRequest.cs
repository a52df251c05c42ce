/*
 * Fixes the operation name for fetching shipping templates and ties it to
 * GetSysShipTemplateListResponse through the base type argument.
 */
using System;
using Renrafen.ApiClient.Response.Ship;

namespace Renrafen.ApiClient.Request.Ship
{
    public class ShipTemplateGetRequest : BaseGetRequest<GetSysShipTemplateListResponse>
    {
        public ShipTemplateGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Ship.ShipTemplate.Get";
        }
    }
}
