/*
 * Forwards each VDian product, category, image, SKU and subscription-info request to the
 * IAPIVDianItemService supplied at construction, and returns its response untouched. Nothing is
 * cached or checked here, so request building, error handling and any use of shopId belong to the
 * service. Several operations come in two forms, each with its own request and response types. The
 * caller picks one by the request type it builds.
 */
using VdianSdk.Util;

using VdianSdk;
using VdianSdk.Request;
using VdianSdk.Response;


using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Entity.VDian;
using Renrafen.ToolBox.Business.IService.ToolServer.VDian;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.VDian
{
    internal class APIVDianItem : IAPIVDianItem
    {
        /// <summary>
        /// Set only by the constructor; a null service makes every call throw
        /// NullReferenceException.
        /// </summary>
        private IAPIVDianItemService _service = null;

        public APIVDianItem(IAPIVDianItemService service)
        {
            _service = service;
        }

        #region IAPiVDianItem 成员

        public VdianSdk.Response.Product.VWareAddResponse UploadAddItem(VdianSdk.Request.Product.VWareAddRequest request, int shopId)
        {
            return _service.UploadAddItem(request, shopId);
        }
        public VdianSdk.Response.Product.VGetProductItemResponse GetProductItem(VdianSdk.Request.Product.VGetProductItemRequest request, int shopId)
        {
            return _service.GetProductItem(request, shopId);
        }
        public VdianSdk.Response.Category.VGetCategorysResponse GetCatagorys(VdianSdk.Request.Category.VGetCategorysRequest request, int shopId)
        {
            return _service.GetCatagorys(request, shopId);
        }

        /// <summary>
        /// UploadAddImage and AddUploadImage take different request types (VImageAddRequest and
        /// VImageUploadRequest) and reach different service methods, so the two are not
        /// interchangeable.
        /// </summary>
        public VdianSdk.Response.Image.VImageAddResponse UploadAddImage(VdianSdk.Request.Image.VImageAddRequest request, int shopId)
        {
            return _service.UploadAddImage(request, shopId);
        }

        public VdianSdk.Response.Sku.VSkuAddResponse UploadAddSku(VdianSdk.Request.Sku.VSkuAddRequest request, int shopId)
        {
            return _service.UploadAddSku(request, shopId);
        }

        public VdianSdk.Response.Image.VImageUploadResponse AddUploadImage(VdianSdk.Request.Image.VImageUploadRequest request, int shopId)
        {
            return _service.AddUploadImage(request, shopId);
        }
        public VdianSdk.Response.Product.VGetProductItemListResponse GetProductAllItem(VdianSdk.Request.Product.VGetProductItemListRequest request, int shopId)
        {
            return _service.GetProductAllItem(request, shopId);
        }
        public VdianSdk.Response.Product.VUpdateProductItemResponse UpdateProductItem(VdianSdk.Request.Product.VUpdateProductItemRequest request, int shopId)
        {
            return _service.UpdateProductItem(request, shopId);
        }

        /// <summary>
        /// UploadNewAddItem and UpdateNewProductItem are the New counterparts of UploadAddItem and
        /// UpdateProductItem; each pair maps to separate service methods.
        /// </summary>
        public VdianSdk.Response.Product.VWareNewAddResponse UploadNewAddItem(VdianSdk.Request.Product.VWareNewAddRequest request, int shopId)
        {
            return _service.UploadNewAddItem(request, shopId);
        }
        public VdianSdk.Response.Product.VUpdateNewProductItemResponse UpdateNewProductItem(VdianSdk.Request.Product.VUpdateNewProductItemRequest request, int shopId)
        {
            return _service.UpdateNewProductItem(request, shopId);
        }

        public VdianSdk.Response.Sku.VSkuAttrAddResponse AddSkuAttr(VdianSdk.Request.Sku.VSkuAttrAddRequest request, int shopId)
        {
            return _service.AddSkuAttr(request, shopId);
        }

        /// <summary>
        /// The interface method name differs from the service method it reaches, GetUserDGInfoItem;
        /// the request and response pass through unchanged.
        /// </summary>
        public VdianSdk.Response.WDServer.WUserDingGouInfoGetResponse GetUserDingGouInfo(VdianSdk.Request.WDServer.WUserDingGouInfoGetRequest request, int shopId)
        {
            return _service.GetUserDGInfoItem(request, shopId);
        }
        #endregion
    }
}
