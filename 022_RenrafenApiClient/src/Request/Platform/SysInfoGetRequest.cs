/*
 * Get request for platform system info, typed to GetSysSysInfoListResponse, with a fixed operation
 * name.
 */
using Renrafen.ApiClient.Response.Platform;

namespace Renrafen.ApiClient.Request.Platform
{
    public class SysInfoGetRequest : BaseGetRequest<GetSysSysInfoListResponse>
    {
        public SysInfoGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Platform.SysInfo.Get";
        }
    }
}
