/*
 * Typed get request whose reply parses as GetSysEnumitemRelListResponse; the constructor only
 * selects the operation name.
 */
using Renrafen.ApiClient.Response.Enum;

namespace Renrafen.ApiClient.Request.Enum
{
    public class EnumitemRelGetRequest : BaseGetRequest<GetSysEnumitemRelListResponse>
    {
        public EnumitemRelGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Enum.EnumitemRel.Get";
        }
    }
}
