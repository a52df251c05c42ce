/*
 * Get request for product sort relations, typed to GetSysPrdSortRelListResponse, with Op fixed in
 * the constructor.
 */
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    public class PrdSortRelGetRequest : BaseGetRequest<GetSysPrdSortRelListResponse>
    {
        public PrdSortRelGetRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.SortMapping.PrdSortRel.Get";
        }
    }
}
