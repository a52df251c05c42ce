/*
 * Get request whose constructor sets Op to DistrictRel.Get; the reply is typed as
 * GetSysDistrictRelListResponse.
 */
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    public class DistrictRelGetRequest : BaseGetRequest<GetSysDistrictRelListResponse>
    {
        public DistrictRelGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.District.DistrictRel.Get";
        }
    }
}
