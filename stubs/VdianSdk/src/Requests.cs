// Stand-in for the Weidian open-platform SDK (VdianSdk.Request.*): the requests the code sends.
namespace VdianSdk.Request.Category
{
    using VdianSdk.Response.Category;

    /// <summary>
    /// 店铺分类 (vdian.shop.cate.get).
    /// </summary>
    public class VGetCategorysRequest : IRequest<VGetCategorysResponse>
    {
        public string ApiVersion { get; set; }

        public string GetApiName() { return "vdian.shop.cate.get"; }
    }

}

namespace VdianSdk.Request.Product
{
    using System.Collections.Generic;
    using VdianSdk.Response.Product;

    /// <summary>
    /// 商品列表：Status 1 出售中，按 Orderby 排序的一页 (vdian.item.list.get).
    /// </summary>
    public class VGetProductItemListRequest : IRequest<VGetProductItemListResponse>
    {
        public string ApiVersion { get; set; }

        public int Orderby { get; set; }

        public string PageNum { get; set; }

        public int PageSize { get; set; }

        public int Status { get; set; }

        public string GetApiName() { return "vdian.item.list.get"; }
    }

    /// <summary>
    /// 商品详情 (vdian.item.get).
    /// </summary>
    public class VGetProductItemRequest : IRequest<VGetProductItemResponse>
    {
        public string ApiVersion { get; set; }

        public string ItemId { get; set; }

        public string GetApiName() { return "vdian.item.get"; }
    }

    /// <summary>
    /// 发布商品 (vdian.item.add)：名称、价格、库存、商家编码、图片地址（已上传到微店的）和店铺分类.
    /// </summary>
    public class VWareAddRequest : IRequest<VWareAddResponse>
    {
        public string ItemName { get; set; }

        public decimal Price { get; set; }

        public int Stock { get; set; }

        public string MerchantCode { get; set; }

        public List<string> Imgs { get; set; }

        public List<string> CateIds { get; set; }

        public string GetApiName() { return "vdian.item.add"; }
    }

    /// <summary>
    /// 发布商品（新版） (vdian.item.add.new).
    /// </summary>
    public class VWareNewAddRequest : IRequest<VWareNewAddResponse>
    {
        /// <summary>
        /// This stub class has no properties, and neither have the update, image-add, SKU and
        /// subscription requests below, so nothing can be set on them; on the platform, these calls
        /// take the item or SKU data they are to add or change.
        /// </summary>
        public string GetApiName() { return "vdian.item.add.new"; }
    }

    /// <summary>
    /// 修改商品 (vdian.item.update).
    /// </summary>
    public class VUpdateProductItemRequest : IRequest<VUpdateProductItemResponse>
    {
        public string GetApiName() { return "vdian.item.update"; }
    }

    /// <summary>
    /// 修改商品（新版） (vdian.item.update.new).
    /// </summary>
    public class VUpdateNewProductItemRequest : IRequest<VUpdateNewProductItemResponse>
    {
        public string GetApiName() { return "vdian.item.update.new"; }
    }

}

namespace VdianSdk.Request.Image
{
    using VdianSdk.Response.Image;

    /// <summary>
    /// 上传图片 (vdian.media.upload)：文件名和图片内容.
    /// </summary>
    public class VImageUploadRequest : IRequest<VImageUploadResponse>
    {
        public string FileName { get; set; }

        public byte[] Content { get; set; }

        public string GetApiName() { return "vdian.media.upload"; }
    }

    /// <summary>
    /// 添加商品图片 (vdian.item.image.add).
    /// </summary>
    public class VImageAddRequest : IRequest<VImageAddResponse>
    {
        public string GetApiName() { return "vdian.item.image.add"; }
    }

}

namespace VdianSdk.Request.Sku
{
    using VdianSdk.Response.Sku;

    /// <summary>
    /// 添加型号 (vdian.item.sku.add).
    /// </summary>
    public class VSkuAddRequest : IRequest<VSkuAddResponse>
    {
        public string GetApiName() { return "vdian.item.sku.add"; }
    }

    /// <summary>
    /// 添加型号属性 (vdian.item.sku.attr.add).
    /// </summary>
    public class VSkuAttrAddRequest : IRequest<VSkuAttrAddResponse>
    {
        public string GetApiName() { return "vdian.item.sku.attr.add"; }
    }

    /// <summary>
    /// 型号属性 (vdian.item.sku.attr.get).
    /// </summary>
    public class VSkuAttrGetRequest : IRequest<VSkuAttrGetResponse>
    {
        public string GetApiName() { return "vdian.item.sku.attr.get"; }
    }

    /// <summary>
    /// 隐藏型号属性 (vdian.item.sku.attr.hide).
    /// </summary>
    public class VSkuAttrHideRequest : IRequest<VSkuAttrHideResponse>
    {
        public string GetApiName() { return "vdian.item.sku.attr.hide"; }
    }

}

namespace VdianSdk.Request.WDServer
{
    using VdianSdk.Response.WDServer;

    /// <summary>
    /// 订购信息 (vdian.user.dinggou.get).
    /// </summary>
    public class WUserDingGouInfoGetRequest : IRequest<WUserDingGouInfoGetResponse>
    {
        public string GetApiName() { return "vdian.user.dinggou.get"; }
    }

}
