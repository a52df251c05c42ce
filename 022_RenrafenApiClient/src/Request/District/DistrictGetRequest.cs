/*
 * Fixes Op to the district get operation; Sequence and execution come from BaseGetRequest and
 * BaseRequest.
 */
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    /// <summary>
    /// 获取地区信息
    /// </summary>
    public class DistrictGetRequest : BaseGetRequest<GetSysDistrictListResponse>
    {
        public DistrictGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.District.Get";
        }
    }
}
