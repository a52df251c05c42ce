/*
 * Asks for updated system-info records by setting the operation name; the results come back as
 * GetSysSysInfoListResponse.
 */
using Renrafen.ApiClient.Response.Platform;
using System.Xml.Serialization;

namespace Renrafen.ApiClient.Request.Platform
{
    public class SysInfoGetUpdateRequest : BaseGetUpdateRequest<GetSysSysInfoListResponse>
    {
        public SysInfoGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Platform.SysInfo.GetUpdate";
        }
    }
}
