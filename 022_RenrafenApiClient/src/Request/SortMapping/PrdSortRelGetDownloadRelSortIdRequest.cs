/*
 * Get request for the sorts related to one platform sort that is not of the sort-tree type, with
 * results read into GetDownloadRelSortIdListResponse.
 */
using Renrafen.ApiClient.Response.SortMapping;

namespace Renrafen.ApiClient.Request.SortMapping
{
    /// <summary>
    /// 平台类目(非类目树类型)关联类目获取
    /// </summary>
    public class PrdSortRelGetDownloadRelSortIdRequest : BaseGetRequest<GetDownloadRelSortIdListResponse>
    {
        /// <summary>
        /// 类目Id
        /// </summary>
        [RequestStringField("SysSortId", true)]
        public int SysSortId { get; set; }

        public PrdSortRelGetDownloadRelSortIdRequest(string domainName) : base(domainName)
        {
            // SysSysSortId is not set here, so it stays 0 until the caller assigns it.
            Op = "Renrafen.Sop.SortMapping.PrdSortRel.GetDownloadRelSortId";
        }
    }
}
