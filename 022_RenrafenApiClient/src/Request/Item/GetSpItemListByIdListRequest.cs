/*
 * Request for items looked up by a list of item ids, with results read into
 * GetSpItemListByIdListResponse.
 */
using Renrafen.ApiClient.Response.Item;

using Renrafen.ApiClient;

namespace Renrafen.ApiClient.Request.Item
{
    /// <summary>
    /// Each of the three string properties is tagged with RequestStringField under its own name, so
    /// the id list, sequence and field list are declared together here.
    /// </summary>
    public class GetSpItemListByIdListRequest : BaseRequest<GetSpItemListByIdListResponse>
    {
        /// <summary>
        /// 商品Id列表
        /// </summary>
        [RequestStringField("ItemIdList", true)]
        public string ItemIdList { get; set; }

        /// <summary>
        /// 序列
        /// </summary>
        [RequestStringField("Sequence",true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 字段
        /// </summary>
        [RequestStringField("Fields", true)]
        public string Fields { get; set; }

        public GetSpItemListByIdListRequest(string domainName)
            : base(domainName)
        {
            // Only the operation name is set; ItemIdList, Sequence and Fields are left for the
            // caller to fill.
            Op = "Renrafen.Sop.Item.GetSpItemListByIdList";
        }
    }
}
