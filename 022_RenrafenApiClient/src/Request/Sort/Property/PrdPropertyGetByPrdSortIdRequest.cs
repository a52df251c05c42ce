/*
 * Requests valid product properties for one product category. The int PrdSortId is sent under the
 * string-field attribute as PrdSortId, and the reply parses as
 * GetValidListByPrdSortIdListResponse.
 */
using Renrafen.ApiClient.Response.SortMapping.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    /// <summary>
    /// PrdPropertyGetByPrdSortIdRequest
    /// </summary>
    public class PrdPropertyGetByPrdSortIdRequest:BaseGetRequest<GetValidListByPrdSortIdListResponse>
    {
        /// <summary>
        /// PrdSortId
        /// </summary>
        [RequestStringField("PrdSortId",true)]
        public int PrdSortId { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="domainName"></param>
        public PrdPropertyGetByPrdSortIdRequest(string domainName) : base(domainName)
        {
            // The Op ends in GetByPrdSortId, which matches the single key this request carries.
            Op = "Renrafen.Sop.Sort.Property.PrdProperty.GetByPrdSortId";
        }
    }
}
