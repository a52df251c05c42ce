// Stand-in for the HuiMai open-platform SDK (HmSdk.Request.Product): the requests the code sends.
using HmSdk.Response.Product;

namespace HmSdk.Request.Product
{
    /// <summary>
    /// 店铺信息: answers without error while the shop (the client's partner) exists.
    /// </summary>
    public class ShopRequest : IRequest<ShopResponse>
    {
        /// <summary>
        /// The signature method, "MD5".
        /// </summary>
        public string SignType { get; set; }

        public string GetApiName() { return "hm.shop.get"; }
    }

    /// <summary>
    /// 发布商品 (the code sets nothing on it).
    /// </summary>
    public class AddItemRequest : IRequest<AddItemResponse>
    {
        public string GetApiName() { return "hm.item.add"; }
    }

    /// <summary>
    /// 全部商品.
    /// </summary>
    public class GetAllItemRequest : IRequest<GetAllItemResponse>
    {
        public string GetApiName() { return "hm.item.all.get"; }
    }

    /// <summary>
    /// 商品分类.
    /// </summary>
    public class GetCategoryRequest : IRequest<CategoryResponse>
    {
        public string GetApiName() { return "hm.category.get"; }
    }

    /// <summary>
    /// 运费模板.
    /// </summary>
    public class GetFreightRequest : IRequest<GetFreightResponse>
    {
        public string GetApiName() { return "hm.freight.get"; }
    }

    /// <summary>
    /// 上传图片 (the code sets nothing on it).
    /// </summary>
    public class ImageUploadRequest : IRequest<ImageUploadResponse>
    {
        public string GetApiName() { return "hm.image.upload"; }
    }
}
