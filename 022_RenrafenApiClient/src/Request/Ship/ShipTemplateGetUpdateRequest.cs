/*
 * Builds the get-update request for ship templates. The constructor passes domainName to the base
 * and sets the operation name, and the reply is read as GetSysShipTemplateListResponse.
 */
using System;
using Renrafen.ApiClient.Response.Ship;

namespace Renrafen.ApiClient.Request.Ship
{
    /// <summary>
    /// 获取更新
    /// </summary>
    public class ShipTemplateGetUpdateRequest : BaseGetUpdateRequest<GetSysShipTemplateListResponse>
    {
        public ShipTemplateGetUpdateRequest(String domainName)
            : base(domainName)
        {
            // Op is assigned after the base constructor has run, so this value replaces anything
            // the base set.
            this.Op = "Renrafen.Sop.Ship.ShipTemplate.GetUpdate";
        }
    }
}
