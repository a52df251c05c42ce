// Stand-in for the Mogujie open-platform SDK (MGJSDK.Request.*): the requests the code sends.
using MGJSDK.Domain.Item;
using MGJSDK.Response.Image;
using MGJSDK.Response.Item;
using MGJSDK.Response.Order;
using MGJSDK.Response.Shop;

namespace MGJSDK.Request.Item
{
    /// <summary>
    /// 商品列表: one page of the shop's items, on the shelf (IsShelf 1) or not (0).
    /// </summary>
    public class ItemOnsaleGetRequest : IRequest<ItemOnsaleGetResponse>
    {
        public int Page { get; set; }

        public int PageSize { get; set; }

        public int IsShelf { get; set; }

        public string GetApiName() { return "xiaodian.item.list.get"; }
    }

    /// <summary>
    /// 发布商品.
    /// </summary>
    public class AddItemRequest : IRequest<AddItemResponse>
    {
        public MogujieAddItem Item { get; set; }

        public string GetApiName() { return "xiaodian.item.add"; }
    }

    /// <summary>
    /// 修改商品: Item.Itemid names the item.
    /// </summary>
    public class UpdateItemRequest : IRequest<UpdateItemResponse>
    {
        public MogujieAddItem Item { get; set; }

        public string GetApiName() { return "xiaodian.item.update"; }
    }
}

namespace MGJSDK.Request.Order
{
    /// <summary>
    /// 店铺信息 of the session's shop.
    /// </summary>
    public class ShopGetRequest : IRequest<ShopGetResponse>
    {
        public string GetApiName() { return "xiaodian.shop.get"; }
    }

    /// <summary>
    /// 商品详情 with its SKUs.
    /// </summary>
    public class ItemGetRequest : IRequest<ItemGetResponse>
    {
        public string ItemId { get; set; }

        public string GetApiName() { return "xiaodian.item.get"; }
    }
}

namespace MGJSDK.Request.Shop
{
    /// <summary>
    /// 店铺分类 of the shop ShopId.
    /// </summary>
    public class GetItemClassifyListRequest : IRequest<GetItemClassifyListResponse>
    {
        public long ShopId { get; set; }

        public string GetApiName() { return "xiaodian.item.classify.list.get"; }
    }

    /// <summary>
    /// 店铺品牌 of the session's shop.
    /// </summary>
    public class GetXDShopSellerBrandRequest : IRequest<GetXDShopSellerBrandResponse>
    {
        public string GetApiName() { return "xiaodian.shop.seller.brand.get"; }
    }
}

namespace MGJSDK.Request.Image
{
    /// <summary>
    /// 上传图片 to the shop's picture space.
    /// </summary>
    public class ImageUploadRequest : IRequest<ImageUploadResponse>
    {
        public FileItem FileItem { get; set; }

        public string GetApiName() { return "xiaodian.image.upload"; }
    }
}

namespace MGJSDK.Request.SKU
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}

namespace MGJSDK.Request.Refund
{
    /// <summary>
    /// The code only imports this namespace.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
