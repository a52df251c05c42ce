/*
 * Paged query for a shop's item list, sent through BaseRequest and answered as
 * GetSpItemListByShopIdResponse. The caller fills the shop id, login sequence and paging values.
 * The list can be narrowed by item name, shop sort id, recommended flag and the Fields switch.
 * Every property carries a RequestStringField key with a second argument of true.
 */
using System.Xml.Serialization;
using Renrafen.ApiClient.Response.Item;

namespace Renrafen.ApiClient.Request.Item
{
    /// <summary>
    /// 获取店铺商品库总列表
    /// </summary>
    public class GetSpItemListByShopIdRequest : BaseRequest<GetSpItemListByShopIdResponse>
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
        [RequestStringField("ShopId", true)]
        public int ShopId { get; set; }

        /// <summary>
        /// 当前帐号与密码组合
        /// </summary>
        [RequestStringField("Sequence", true)]
        public string Sequence { get; set; }

        /// <summary>
        /// 分页页码
        /// </summary>
        [RequestStringField("CurrentPage", true)]
        public int CurrentPage { get; set; }

        /// <summary>
        /// 分页页大小
        /// </summary>
        [RequestStringField("PageSize", true)]
        public int PageSize { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        [RequestStringField("ItemName", true)]
        public string ItemName { get; set; }

        /// <summary>
        /// 店铺分类编号
        /// </summary>
        [RequestStringField("ShopSortId", true)]
        public string ShopSortId { get; set; }

        /// <summary>
        /// 是否推荐
        /// </summary>
        [RequestStringField("IsRmd", true)]
        public string IsRmd { get; set; }

        /// <summary>
        /// 条件查询是否显示在线商品（I:表示isonline值为1或者0 ，其他为isonline=1）
        /// </summary>
        [RequestStringField("Fields", true)]
        public string Fields { set; get; }

        /// <summary>
        /// ShopId, CurrentPage and PageSize are ints, so any left unset stay 0. The constructor
        /// only passes on the domain name and sets Op.
        /// </summary>
        public GetSpItemListByShopIdRequest(string domainName):base(domainName)
        {
            Op = "Renrafen.Sop.Item.GetSpItemListByShopId";
        }
    }
}
