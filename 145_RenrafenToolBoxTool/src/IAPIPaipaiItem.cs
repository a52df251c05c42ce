/*
 * Declares item operations on the Paipai open API. Each method takes a request object and returns
 * the response type of the same name. Eight of the methods also take a shopId, while buyer search
 * and GetItem take the request alone.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiItem
    {
        UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId);

        UploadEditItemResponse UploadEditItem(UploadEditItemRequest request, int shopId);

        /// <summary>
        /// Stock, content, picture and state each have their own edit call, separate from the
        /// general UploadEditItem.
        /// </summary>
        UploadEditItemStockResponse UploadEditItemStock(UploadEditItemStockRequest request, int shopId);

        UploadEditItemContentResponse UploadEditItemContent(UploadEditItemContentRequest request, int shopId);

        UploadEditItemPicResponse UploadEditItemPic(UploadEditItemPicRequest request, int shopId);

        UploadEditItemStateResponse UploadEditItemState(UploadEditItemStateRequest request, int shopId);

        SellerSearchItemListResponse GetSellerSearchItemList(SellerSearchItemListRequest request, int shopId);

        BuyerSearchItemListResponse GetBuyerSearchItemList(BuyerSearchItemListRequest request);

        GetItemResponse GetItem(GetItemRequest request);

        UploadItemStockImageResponse UploadItemStockImage(UploadItemStockImageRequest request, int shopId);
    }
}
