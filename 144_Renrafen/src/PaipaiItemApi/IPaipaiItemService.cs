/*
 * Declares a service contract over IServiceBase for Open.Paipai item calls: adding items, several
 * partial edits, searches and a stock image upload. Each call returns the response type that
 * matches its request.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
                                                
namespace PaipaiItemApi {
    internal interface IPaipaiItemService : Renrafen.ToolBox.Common.IServiceBase {
        /// <summary>
        /// The add call and the five edit calls for the whole item, stock, content, picture and
        /// state each take their own request type plus an int shopId.
        /// </summary>
        Open.Paipai.Response.UploadAddItemResponse UploadAddItem(Open.Paipai.Request.UploadAddItemRequest request, int shopId);
        Open.Paipai.Response.UploadEditItemResponse UploadEditItem(Open.Paipai.Request.UploadEditItemRequest request, int shopId);
        Open.Paipai.Response.UploadEditItemStockResponse UploadEditItemStock(Open.Paipai.Request.UploadEditItemStockRequest request, int shopId);
        Open.Paipai.Response.UploadEditItemContentResponse UploadEditItemContent(Open.Paipai.Request.UploadEditItemContentRequest request, int shopId);
        Open.Paipai.Response.UploadEditItemPicResponse UploadEditItemPic(Open.Paipai.Request.UploadEditItemPicRequest request, int shopId);
        Open.Paipai.Response.UploadEditItemStateResponse UploadEditItemState(Open.Paipai.Request.UploadEditItemStateRequest request, int shopId);
        /// <summary>
        /// The seller search takes a shopId.
        /// </summary>
        Open.Paipai.Response.SellerSearchItemListResponse GetSellerSearchItemList(Open.Paipai.Request.SellerSearchItemListRequest request, int shopId);
        /// <summary>
        /// GetItem and GetBuyerSearchItemList are the only members here that take no shopId.
        /// </summary>
        Open.Paipai.Response.GetItemResponse GetItem(Open.Paipai.Request.GetItemRequest request);
        Open.Paipai.Response.BuyerSearchItemListResponse GetBuyerSearchItemList(Open.Paipai.Request.BuyerSearchItemListRequest request);
        Open.Paipai.Response.UploadItemStockImageResponse UploadItemStockImage(Open.Paipai.Request.UploadItemStockImageRequest request, int shopId);
    }
}
