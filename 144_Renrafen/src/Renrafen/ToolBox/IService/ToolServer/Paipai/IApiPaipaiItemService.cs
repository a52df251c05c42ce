/*
 * Declares item calls that pair a typed Open.Paipai request with its response; most also take a
 * shopId, while GetItem and GetBuyerSearchItemList take only the request.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IApiPaipaiItemService : IServiceBase
    {
        UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId);

        /// <summary>
        /// The UploadEdit calls split an item edit by aspect (the whole item, stock, content,
        /// picture and state), and each has its own request type.
        /// </summary>
        UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId);

        UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId);

        UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId);

        UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId);

        UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId);

        SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId);

        GetItemResponse GetItem(GetItemRequest request);

        BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request);

        UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId);
    }
}
