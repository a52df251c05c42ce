/*
 * Get-update request for grid views, with results read into GetGrdGridViewListResponse; only the
 * operation name is set here.
 */
using Renrafen.ApiClient.Response.Grid;

namespace Renrafen.ApiClient.Request.Grid
{
    public class GrdGridViewGetUpdateRequest : BaseGetUpdateRequest<GetGrdGridViewListResponse>
    {
        public GrdGridViewGetUpdateRequest(string domainName) : base(domainName)
        {
            Op = "Renrafen.Sop.Grid.GrdGridView.GetUpdate";
        }
    }
}
