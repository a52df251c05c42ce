/*
 * Fixes the operation name for fetching product categories and ties it to
 * GetSysPrdSortListResponse through the base type argument.
 */
using System;
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    public class PrdSortGetRequest : BaseGetRequest<GetSysPrdSortListResponse>
    {
        public PrdSortGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.SortMapping.PrdSort.Get";
        }
    }
}
