/*
 * Request for one shop's item list returned without paging, typed to
 * GetSpItemListByShopIdForNotPageResponse. Each property is tagged with a RequestStringField whose
 * name matches the property name, and these tags mark the values the request carries.
 */
using Renrafen.ApiClient.Response.Item;

namespace Renrafen.ApiClient.Request.Item
{
    public class GetSpItemListByShopIdForNotPageRequest : BaseRequest<GetSpItemListByShopIdForNotPageResponse>
    {
        /// <summary>
        /// ShopId
        /// </summary>
        [RequestStringField("ShopId", true)]
        public int ShopId { get; set; }

        /// <summary>
        /// Sequence
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 宝贝标题
        /// </summary>
        [RequestStringField("ItemName", true)]
        public string ItemName { get; set; }

        /// <summary>
        /// 店铺商品分类序列
        /// </summary>
        [RequestStringField("ShopSortId", true)]
        public string ShopSortId { get; set; }

        /// <summary>
        /// 是否是推荐宝贝，0:不是,1:是
        /// </summary>
        [RequestStringField("IsRmd", true)]
        public string IsRmd { get; set; }

        /// <summary>
        /// 特定字段
        /// </summary>
        [RequestStringField("Fields", true)]
        public string Fields { get; set; }

        /// <summary>
        /// The constructor only sets the operation name; the domain is handed to the base request.
        /// </summary>
        public GetSpItemListByShopIdForNotPageRequest(string domainName)
            : base(domainName)
        {
            Op = "Renrafen.Sop.Item.GetSpItemListByShopIdForNotPage";
        }
    }
}
