/*
 * Get-update request for sort relations, with results read into GetSysPrdSortRelListResponse; only
 * the operation name is set.
 */
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    public class PrdSortRelGetUpdateRequest : BaseGetUpdateRequest<GetSysPrdSortRelListResponse>
    {
        public PrdSortRelGetUpdateRequest(string domainName) : base(domainName)
        {
            Op = "Renrafen.Sop.SortMapping.PrdSortRel.GetUpdate";
        }
    }
}
