// Stand-in for the SSFX open-platform SDK (SSFXSDK.Request): the requests the code sends.
using System.Collections.Generic;
using SSFXSDK.Response;
using SSFXSDK.Response.SSFXItem;

namespace SSFXSDK.Request
{
    /// <summary>
    /// A request of the SSFX API; T is its response.
    /// </summary>
    public interface IRequest<T> where T : SSFXResponse
    {
        /// <summary>
        /// The API method name, e.g. "ssfx.shop.save".
        /// </summary>
        string GetApiName();
    }
}

namespace SSFXSDK.Request.SSFXItem
{
    /// <summary>
    /// 保存授权店铺: records a shop the user has authorised (SysId + ShopKey name it).
    /// </summary>
    public class SaveShopRequest : IRequest<SaveShopResponse>
    {
        public int SysId { get; set; }

        /// <summary>
        /// The token the shop's authorisation gave.
        /// </summary>
        public string ShopKey { get; set; }

        public string ShopAccount { get; set; }

        public string ShopName { get; set; }

        public string SysAppkey { get; set; }

        public string AuthCode { get; set; }

        public string RefreshCode { get; set; }

        public string AuthEndTime { get; set; }

        public string OrderEndTime { get; set; }

        public string GetApiName() { return "ssfx.shop.save"; }
    }

    /// <summary>
    /// 店铺列表: the shops the user has saved.
    /// </summary>
    public class GetShopListRequest : IRequest<GetShopListResponse>
    {
        public string GetApiName() { return "ssfx.shop.list.get"; }
    }

    /// <summary>
    /// 商品数据 (the code sets nothing on it).
    /// </summary>
    public class ItemGetDataRequest : IRequest<ItemGetDataResponse>
    {
        public string GetApiName() { return "ssfx.item.data.get"; }
    }

    /// <summary>
    /// 创建分销关系: links a source item to the item uploaded from it, SKU by SKU.
    /// </summary>
    public class CreateItemRelationRequest : IRequest<CreateItemRelationResponse>
    {
        public int SysId { get; set; }

        public string ShopKey { get; set; }

        public string FromItemKey { get; set; }

        public string FromItemName { get; set; }

        public string FromItemPicUrl { get; set; }

        public string FromItemNum { get; set; }

        public string FromItemSaleState { get; set; }

        public string ToItemKey { get; set; }

        public string ToItemName { get; set; }

        public string ToItemPicUrl { get; set; }

        public string ToItemNum { get; set; }

        public string ToItemSaleState { get; set; }

        public string ToItemUrl { get; set; }

        public List<SkuRelations> Skurelations { get; set; }

        public string GetApiName() { return "ssfx.item.relation.create"; }
    }

    /// <summary>
    /// One source SKU and the uploaded SKU made from it.
    /// </summary>
    public class SkuRelations
    {
        public string FromSkuId { get; set; }

        public string FromSkuName { get; set; }

        public int FromSkuNum { get; set; }

        public string FromSkuProperty { get; set; }

        public string FromSkuShowName { get; set; }

        public string FromSpecId { get; set; }

        public string ToSkuId { get; set; }

        public string ToSkuName { get; set; }

        public int ToSkuNum { get; set; }

        public string ToSkuProperty { get; set; }

        public string ToSkuShowName { get; set; }
    }
}
