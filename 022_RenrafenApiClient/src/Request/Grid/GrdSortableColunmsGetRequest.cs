/*
 * Requests the sortable grid columns list: the base takes the domain, the constructor sets the
 * operation name, and the generic argument fixes the reply.
 */
using Renrafen.ApiClient.Response.Grid;

namespace Renrafen.ApiClient.Request.Grid
{
    public class GrdSortableColunmsGetRequest : BaseGetRequest<GetGrdSortableColunmsListResponse>
    {

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="domainName">域名</param>
        public GrdSortableColunmsGetRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.Grid.GrdSortableColunms.Get";
        }

    }
}
