/*
 * Requests property updates for one product category via BaseGetUpdateRequest. It sends the int
 * PrdSortId as the field PrdSortId and reads the reply as GetUpdateListByPrdSortIdListResponse.
 */
using Renrafen.ApiClient.Response.SortMapping.Property;

namespace Renrafen.ApiClient.Request.Sort.Property
{
    /// <summary>
    /// PrdPropertyGetUpdateByPrdSortIdRequest
    /// </summary>
    public class PrdPropertyGetUpdateByPrdSortIdRequest:BaseGetUpdateRequest<GetUpdateListByPrdSortIdListResponse>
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
        public PrdPropertyGetUpdateByPrdSortIdRequest(string domainName) : base(domainName)
        {
            // Carries the same field as PrdPropertyGetByPrdSortIdRequest; only the GetUpdate Op
            // and the update base class tell the two apart.
            Op = "Renrafen.Sop.Sort.Property.PrdProperty.GetUpdateByPrdSortId";
        }
    }
}
