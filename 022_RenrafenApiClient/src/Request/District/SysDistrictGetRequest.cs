/*
 * Requests the district list: the constructor hands the domain to the base and sets the operation
 * name, and the generic argument fixes the reply type.
 */
using Renrafen.ApiClient.Response.District;

namespace Renrafen.ApiClient.Request.District
{
    public class SysDistrictGetRequest : BaseGetRequest<GetSysSysDistrictListResponse>
    {

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public SysDistrictGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.District.SysDistrict.Get";
        }
    }
}
