/*
 * Exposes Vdian product, category, image and SKU calls through IAPIVDianItem by handing each
 * VdianSdk request and user id to the IVdianProductService supplied at construction, then
 * returning its response unchanged. The adapter keeps no state besides that service reference and
 * does no validation or error handling. It enforces no order between calls, so any sequencing
 * between, say, UploadAddItem and UploadAddSku is left to the caller.
 */
using VdianSdk.Request.Product;
using VdianSdk.Response.Product;
using VdianSdk.Request.Category;
using VdianSdk.Response.Category;
using VdianSdk.Request.Image;
using VdianSdk.Response.Image;
using VdianSdk.Request.Sku;
using VdianSdk.Response.Sku;
using Renrafen.ToolBox.Tool;
namespace VDianItemApiBridge {

    internal class VDianItemAdapter : IAPIVDianItem {
        /// <summary>
        /// Assigned only in the constructor and read by all thirteen methods; it must be non-null
        /// before any call.
        /// </summary>
        private VDianApiServices.IVdianProductService productService;
        public VDianItemAdapter(VDianApiServices.IVdianProductService service) {
            productService = null;
            productService = service;
        }
        public VWareAddResponse UploadAddItem(VWareAddRequest request, int userId) {
            return productService.UploadAddItem(request, userId);
        }
        public VGetProductItemResponse GetProductItem(VGetProductItemRequest request, int userId) {
            return productService.GetProductItem(request, userId);
        }
        public VGetCategorysResponse GetCatagorys(VGetCategorysRequest request, int userId) {
            return productService.GetCatagorys(request, userId);
        }
        public VImageAddResponse UploadAddImage(VImageAddRequest request, int userId) {
            return productService.UploadAddImage(request, userId);
        }
        public VSkuAddResponse UploadAddSku(VSkuAddRequest request, int userId) {
            return productService.UploadAddSku(request, userId);
        }
        /// <summary>
        /// AddUploadImage takes a VImageUploadRequest, while UploadAddImage above takes a
        /// VImageAddRequest; despite their similar names, the two are separate service calls.
        /// </summary>
        public VImageUploadResponse AddUploadImage(VImageUploadRequest request, int userId) {
            return productService.AddUploadImage(request, userId);
        }
        public VGetProductItemListResponse GetProductAllItem(VGetProductItemListRequest request, int userId) {
            return productService.GetProductAllItem(request, userId);
        }
        public VUpdateProductItemResponse UpdateProductItem(VUpdateProductItemRequest request, int userId) {
            return productService.UpdateProductItem(request, userId);
        }
        /// <summary>
        /// The New variants use their own VWareNewAdd and VUpdateNewProductItem types and forward
        /// to separately named service methods alongside UploadAddItem and UpdateProductItem.
        /// </summary>
        public VWareNewAddResponse UploadNewAddItem(VWareNewAddRequest request, int userId) {
            return productService.UploadNewAddItem(request, userId);
        }
        public VUpdateNewProductItemResponse UpdateNewProductItem(VUpdateNewProductItemRequest request, int userId) {
            return productService.UpdateNewProductItem(request, userId);
        }
        public VSkuAttrAddResponse AddSkuAttr(VSkuAttrAddRequest request, int userId) {
            return productService.AddSkuAttr(request, userId);
        }
        public VSkuAttrGetResponse GetSkuAttr(VSkuAttrGetRequest request, int userId) {
            return productService.GetSkuAttr(request, userId);
        }
        public VSkuAttrHideResponse HideSkuAttr(VSkuAttrHideRequest request, int userId) {
            return productService.HideSkuAttr(request, userId);
        }
    }
}
