/*
 * Forwards Paipai item calls to an injected IApiPaipaiItemService. They cover adding items,
 * editing an item's fields, stock, content, pictures and state, searching seller and buyer item
 * lists, fetching one item and uploading stock images. Responses come back as the service returns
 * them, and the class keeps only the service reference.
 */
using Open.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class ApiPaipaiItem : IAPIPaipaiItem
    {
        IApiPaipaiItemService _service = null;
        public ApiPaipaiItem(IApiPaipaiItemService service)
        {
            _service = service;
        }

        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId)
        {
            return _service.UploadAddItem(request, shopId);
        }

        /// <summary>
        /// Edits are split across separate requests for the whole item, stock, content, pictures
        /// and state, each a distinct service call; this class never combines them.
        /// </summary>
        public UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId)
        {
            return _service.UploadEditItem(request, shopId);
        }

        public UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId)
        {
            return _service.UploadEditItemStock(request, shopId);
        }

        public UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId)
        {
            return _service.UploadEditItemContent(request, shopId);
        }

        public UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId)
        {
            return _service.UploadEditItemPic(request, shopId);
        }

        public UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId)
        {
            return _service.UploadEditItemState(request, shopId);
        }


        /// <summary>
        /// Seller item search is shop-scoped, unlike the buyer search below.
        /// </summary>
        public SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId)
        {
            return _service.GetSellerSearchItemList(request, shopId);
        }

        /// <summary>
        /// GetItem and GetBuyerSearchItemList take no shopId and forward only the request.
        /// </summary>
        public GetItemResponse GetItem(GetItemRequest request)
        {
            return _service.GetItem(request);
        }

        public BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request)
        {
            return _service.GetBuyerSearchItemList(request);
        }

        /// <summary>
        /// Stock-image upload returns to the shop-scoped form, passing shopId with the request.
        /// </summary>
        public UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId)
        {
            return _service.UploadItemStockImage(request, shopId);
        }
    }
}
