/*
 * Get request for selected grid sort columns on the given domain, typed to return
 * GetGrdSelectedSortColumnListResponse.
 */
using Renrafen.ApiClient.Response.Grid;

namespace Renrafen.ApiClient.Request.Grid
{
    public class GrdSelectedSortColumnGetRequest : BaseGetRequest<GetGrdSelectedSortColumnListResponse>
    {
        public GrdSelectedSortColumnGetRequest(string domainNmae)
            : base(domainNmae)
        {
            Op = "Renrafen.Sop.Grid.GrdSelectedSortColumn.Get";
        }
    }
}
