/*
 * Forwards MGJSDK item, image and shop calls to an injected IAPIMGJItemService with the request
 * and shop id unchanged, returning the service's response objects directly. It keeps only the
 * service reference and adds no checks or error handling. The same MGJSDK request and response
 * types also serve APIMGJXDItem; only the injected service type differs.
 */
using MGJSDK.Request.Image;
using MGJSDK.Request.Item;
using MGJSDK.Request.Order;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Image;
using MGJSDK.Response.Item;
using MGJSDK.Response.Order;
using MGJSDK.Response.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.MGJ;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.MGJ
{
    class APIMGJItem : IAPIMGJItem
    {

        IAPIMGJItemService _service = null;
        public APIMGJItem(IAPIMGJItemService service)
        {
            _service = service;
        }
        public ItemOnsaleGetResponse GetOnsaleItem(ItemOnsaleGetRequest request, int shopId)
        {
            return _service.GetOnsaleItem(request,shopId);
        }

        /// <summary>
        /// Exposed as GetShopClassifyList but backed by the service's GetItemClassifyList, so
        /// renaming either side must keep this mapping.
        /// </summary>
        public GetItemClassifyListResponse GetShopClassifyList(GetItemClassifyListRequest request, int shopId)
        {
            return _service.GetItemClassifyList(request, shopId);
        }

        public AddItemResponse AddItem(AddItemRequest request, int shopId)
        {
            return _service.AddItem(request, shopId);
        }

        public UpdateItemResponse UpdateItem(UpdateItemRequest request, int shopId)
        {
            return _service.UpdateItem(request, shopId);
        }

        public ImageUploadResponse UploadImage(ImageUploadRequest request, int shopId)
        {
            return _service.UploadImage(request, shopId);
        }

        public ItemGetResponse ItemGet(ItemGetRequest request, int shopId)
        {
            return _service.ItemGet(request, shopId);
        }

        /// <summary>
        /// The seller-brand lookup goes through the same per-shop service as the item calls.
        /// </summary>
        public GetXDShopSellerBrandResponse GetXDShopSellerBrand(GetXDShopSellerBrandRequest request, int shopId)
        {
            return _service.GetXDShopSellerBrand(request, shopId);
        }
    }
}
