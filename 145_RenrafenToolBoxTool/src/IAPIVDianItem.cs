/*
 * Declares Weidian calls keyed by the local int shop id, with SDK types grouped under Product,
 * Category, Image and Sku sub-namespaces. Item add and update each exist in two forms, a plain
 * pair and a New pair, with distinct request types.
 */
using VdianSdk.Util;
using VdianSdk;
using VdianSdk.Request;
using VdianSdk.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Weidian item, category, image and sku calls, keyed by local shop id.
    /// </summary>
    public interface IAPIVDianItem
    {
        VdianSdk.Response.Product.VWareAddResponse UploadAddItem(VdianSdk.Request.Product.VWareAddRequest request, int shopId);

        VdianSdk.Response.Product.VGetProductItemResponse GetProductItem(VdianSdk.Request.Product.VGetProductItemRequest request, int shopId);

        VdianSdk.Response.Category.VGetCategorysResponse GetCatagorys(VdianSdk.Request.Category.VGetCategorysRequest request, int shopId);

        /// <summary>
        /// UploadAddImage and AddUploadImage below are different calls: this one takes
        /// VImageAddRequest, the other VImageUploadRequest.
        /// </summary>
        VdianSdk.Response.Image.VImageAddResponse UploadAddImage(VdianSdk.Request.Image.VImageAddRequest request, int shopId);

        /// <summary>
        /// UploadAddSku adds a SKU and AddSkuAttr a SKU attribute, each through its own request
        /// type.
        /// </summary>
        VdianSdk.Response.Sku.VSkuAddResponse UploadAddSku(VdianSdk.Request.Sku.VSkuAddRequest request, int shopId);

        VdianSdk.Response.Image.VImageUploadResponse AddUploadImage(VdianSdk.Request.Image.VImageUploadRequest request, int shopId);

        VdianSdk.Response.Product.VGetProductItemListResponse GetProductAllItem(VdianSdk.Request.Product.VGetProductItemListRequest request, int shopId);

        VdianSdk.Response.Product.VUpdateProductItemResponse UpdateProductItem(VdianSdk.Request.Product.VUpdateProductItemRequest request, int shopId);

        /// <summary>
        /// New-form add with its own request type; UpdateNewProductItem is the New-form update.
        /// </summary>
        VdianSdk.Response.Product.VWareNewAddResponse UploadNewAddItem(VdianSdk.Request.Product.VWareNewAddRequest request, int shopId);

        VdianSdk.Response.Product.VUpdateNewProductItemResponse UpdateNewProductItem(VdianSdk.Request.Product.VUpdateNewProductItemRequest request, int shopId);

        VdianSdk.Response.Sku.VSkuAttrAddResponse AddSkuAttr(VdianSdk.Request.Sku.VSkuAttrAddRequest request, int shopId);
    }
}
