/*
 * Incremental district-relation request. It only sets Op; its generic base fixes the response type
 * as GetSysDistrictRelListResponse.
 */
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    /// <summary>
    /// 获取快递配送增量请求API
    /// </summary>
    public class DistrictRelGetUpdateRequest : BaseGetUpdateRequest<GetSysDistrictRelListResponse>
    {

        /// <summary>
        /// 生成api的请求
        /// </summary>
        public DistrictRelGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.District.DistrictRel.GetUpdate";

        }
    }
}
