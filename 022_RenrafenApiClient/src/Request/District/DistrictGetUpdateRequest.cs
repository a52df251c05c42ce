/*
 * Fixes the operation name for the district GetUpdate call and ties it to
 * GetSysDistrictListResponse through the base type argument.
 */
using System;
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    public class DistrictGetUpdateRequest : BaseGetUpdateRequest<GetSysDistrictListResponse>
    {
        public DistrictGetUpdateRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.District.GetUpdate";
        }
    }
}
