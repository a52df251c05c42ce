/*
 * Fixes the operation name for the grid view Get call and ties it to GetGrdGridViewListResponse
 * through the base type argument.
 */
using System;
using Renrafen.ApiClient.Response.Grid;

namespace Renrafen.ApiClient.Request.Grid
{
    public class GrdGridViewGetRequest : BaseGetRequest<GetGrdGridViewListResponse>
    {
        public GrdGridViewGetRequest(String domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Grid.GrdGridView.Get";
        }
    }
}
