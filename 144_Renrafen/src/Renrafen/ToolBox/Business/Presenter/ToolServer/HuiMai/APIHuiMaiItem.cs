/*
 * Wraps an injected IAPIHuiMaiItemService for HmSdk product calls: adding items, listing all
 * items, reading categories and freight data, and uploading images. Unlike the int-shop-id
 * wrappers, these methods take a partner string, forwarding it with the request unchanged.
 */
using HmSdk.Request.Product;
using HmSdk.Response.Product;
using Renrafen.ToolBox.Business.IService.ToolServer.HuiMai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.HuiMai
{
    class APIHuiMaiItem : IAPIHuiMaiItem
    {
        IAPIHuiMaiItemService _service = null ;
        public APIHuiMaiItem(IAPIHuiMaiItemService service)
        {
            _service = service;
        }

        public AddItemResponse UploadAddItem(AddItemRequest request, string partner)
        {
            return _service.UploadAddItem(request, partner);
        }

        /// <summary>
        /// Forwards to the service's GetAllItemResponse method; the public name differs, but
        /// request and partner pass through unchanged.
        /// </summary>
        public GetAllItemResponse GetProductAllItem(GetAllItemRequest request, string partner)
        {
            return _service.GetAllItemResponse(request, partner);
        }

        public CategoryResponse GetCatagorys(GetCategoryRequest request, string partner)
        {
            return _service.GetCatagorys(request, partner);
        }

        public GetFreightResponse GetFreignts(GetFreightRequest request, string partner)
        {
            return _service.GetFreignts(request, partner);
        }

        public ImageUploadResponse AddUploadImage(ImageUploadRequest request, string partner)
        {
            return _service.AddUploadImage(request, partner);
        }
    }
}
