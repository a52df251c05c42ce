/*
 * GetUpdate request for system sorts, typed to GetSysSysSortListResponse, with Op fixed in the
 * constructor.
 */
using Renrafen.ApiClient.Response.Sort;

namespace Renrafen.ApiClient.Request.Sort
{
    public class SysSortGetUpdateRequest : BaseGetUpdateRequest<GetSysSysSortListResponse>
    {
        public SysSortGetUpdateRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Sort.SysSort.GetUpdate";
        }
    }
}
