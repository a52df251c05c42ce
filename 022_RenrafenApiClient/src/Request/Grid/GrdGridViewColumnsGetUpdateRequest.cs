/*
 * Binds the Op name for the GrdGridViewColumns GetUpdate call to GetGrdGridViewColumnsListResponse
 * through BaseGetUpdateRequest, given only a server domain name.
 */
using Renrafen.ApiClient.Response.Grid;
namespace Renrafen.ApiClient.Request.Grid
{
    public class GrdGridViewColumnsGetUpdateRequest : BaseGetUpdateRequest<GetGrdGridViewColumnsListResponse>
    {
        public GrdGridViewColumnsGetUpdateRequest(string domainName) : base(domainName)
        {
            this.Op = "Renrafen.Sop.Grid.GrdGridViewColumns.GetUpdate";
        }
    }

}
