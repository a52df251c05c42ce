/*
 * Request for the district GetUpdate operation on the given domain, typed to return
 * GetSysSysDistrictListResponse.
 */
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    public class SysDistrictGetUpdateRequest : BaseGetUpdateRequest<GetSysSysDistrictListResponse>
    {
        public SysDistrictGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.District.SysDistrict.GetUpdate";
        }
    }
}
