/*
 * Declares the catalog operations that callers use against the storefront SDK: adding, reading,
 * listing and updating items, uploading images, reading categories, and adding, reading and hiding
 * SKU attributes. Each method takes one SDK request object plus an int named aa, and returns the
 * matching SDK response type. Request and response types are paired by name, so each operation's
 * request determines which response comes back.
 */
using Renrafen.ToolBox.Common;

namespace VDianApiServices
{
    /// <summary>
    /// The contract of VDianCatalogService, as its callers use it.
    /// </summary>
    internal interface IVdianProductService : Renrafen.ToolBox.Common.IServiceBase
    {
        VdianSdk.Response.Product.VWareAddResponse UploadAddItem(VdianSdk.Request.Product.VWareAddRequest o, int aa);
        VdianSdk.Response.Product.VGetProductItemResponse GetProductItem(VdianSdk.Request.Product.VGetProductItemRequest o, int aa);
        VdianSdk.Response.Category.VGetCategorysResponse GetCatagorys(VdianSdk.Request.Category.VGetCategorysRequest o, int aa);
        VdianSdk.Response.Image.VImageAddResponse UploadAddImage(VdianSdk.Request.Image.VImageAddRequest o, int aa);
        VdianSdk.Response.Sku.VSkuAddResponse UploadAddSku(VdianSdk.Request.Sku.VSkuAddRequest o, int aa);
        /// <summary>
        /// Images have two entry points: UploadAddImage takes an add request and AddUploadImage
        /// takes an upload request.
        /// </summary>
        VdianSdk.Response.Image.VImageUploadResponse AddUploadImage(VdianSdk.Request.Image.VImageUploadRequest o, int aa);
        VdianSdk.Response.Product.VGetProductItemListResponse GetProductAllItem(VdianSdk.Request.Product.VGetProductItemListRequest o, int aa);
        VdianSdk.Response.Product.VUpdateProductItemResponse UpdateProductItem(VdianSdk.Request.Product.VUpdateProductItemRequest o, int aa);
        /// <summary>
        /// The new-style item add and update sit beside UploadAddItem and UpdateProductItem, and
        /// each pair uses its own request type.
        /// </summary>
        VdianSdk.Response.Product.VWareNewAddResponse UploadNewAddItem(VdianSdk.Request.Product.VWareNewAddRequest o, int aa);
        VdianSdk.Response.Product.VUpdateNewProductItemResponse UpdateNewProductItem(VdianSdk.Request.Product.VUpdateNewProductItemRequest o, int aa);
        VdianSdk.Response.Sku.VSkuAttrAddResponse AddSkuAttr(VdianSdk.Request.Sku.VSkuAttrAddRequest o, int aa);
        VdianSdk.Response.Sku.VSkuAttrGetResponse GetSkuAttr(VdianSdk.Request.Sku.VSkuAttrGetRequest o, int aa);
        VdianSdk.Response.Sku.VSkuAttrHideResponse HideSkuAttr(VdianSdk.Request.Sku.VSkuAttrHideRequest o, int aa);
    }
}
