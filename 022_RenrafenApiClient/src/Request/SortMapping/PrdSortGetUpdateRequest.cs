/*
 * Fixes Op to the product-sort get-update operation; BaseGetUpdateRequest supplies Sequence and
 * StartTime.
 */
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    /// <summary>
    /// 获取sop分类信息
    /// </summary>
    public class PrdSortGetUpdateRequest : BaseGetUpdateRequest<GetSysPrdSortListResponse>
    {
        public PrdSortGetUpdateRequest(string domainName)
            : base(domainName)
        {
            this.Op = "Renrafen.Sop.SortMapping.PrdSort.GetUpdate";
        }
    }
}
