/*
 * Exposes Paipai item operations through Renrafen.ToolBox.Tool.IAPIPaipaiItem by forwarding every
 * call to a PaipaiItemApi.IPaipaiItemService given to the constructor. Requests and results pass
 * through unchanged, with no checking, caching or retry in this layer. Most methods also pass a
 * shop id along to the inner service, but GetItem and GetBuyerSearchItemList take none. The
 * constructor must receive a usable service before any method runs, since each method dereferences
 * the stored field.
 */
namespace PaipaiItems
{
    internal class PaipaiItemService : Renrafen.ToolBox.Tool.IAPIPaipaiItem
    {
        /// <summary>
        /// This is the only state: the inner service that every method delegates to, set once in
        /// the constructor and never reassigned.
        /// </summary>
        private PaipaiItemApi.IPaipaiItemService itemService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PaipaiItemService(PaipaiItemApi.IPaipaiItemService service)
        {
            this.itemService = null;
            // The preceding null write is overwritten at once, so the field ends up holding the
            // argument itself, null included.
            this.itemService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadAddItemResponse UploadAddItem(Open.Paipai.Request.UploadAddItemRequest request, int shopId)
        {
            // Adding an item and then editing its stock, content, pictures or state are separate
            // calls. This class imposes no order between them, so any sequencing is left to the
            // caller and the inner service.
            return this.itemService.UploadAddItem(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadEditItemResponse UploadEditItem(Open.Paipai.Request.UploadEditItemRequest request, int shopId)
        {
            return this.itemService.UploadEditItem(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadEditItemStockResponse UploadEditItemStock(Open.Paipai.Request.UploadEditItemStockRequest request, int shopId)
        {
            return this.itemService.UploadEditItemStock(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadEditItemContentResponse UploadEditItemContent(Open.Paipai.Request.UploadEditItemContentRequest request, int shopId)
        {
            return this.itemService.UploadEditItemContent(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadEditItemPicResponse UploadEditItemPic(Open.Paipai.Request.UploadEditItemPicRequest request, int shopId)
        {
            return this.itemService.UploadEditItemPic(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadEditItemStateResponse UploadEditItemState(Open.Paipai.Request.UploadEditItemStateRequest request, int shopId)
        {
            return this.itemService.UploadEditItemState(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.SellerSearchItemListResponse GetSellerSearchItemList(Open.Paipai.Request.SellerSearchItemListRequest request, int shopId)
        {
            // The seller search is scoped by a shop id, while the buyer search below passes only
            // its request.
            return this.itemService.GetSellerSearchItemList(request, shopId);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.GetItemResponse GetItem(Open.Paipai.Request.GetItemRequest request)
        {
            // Unlike the upload and seller-search calls, this lookup passes no shop id, so at this
            // layer the request alone decides what is fetched.
            return this.itemService.GetItem(request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.BuyerSearchItemListResponse GetBuyerSearchItemList(Open.Paipai.Request.BuyerSearchItemListRequest request)
        {
            return this.itemService.GetBuyerSearchItemList(request);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.UploadItemStockImageResponse UploadItemStockImage(Open.Paipai.Request.UploadItemStockImageRequest request, int shopId)
        {
            // Exceptions from the inner service are not caught here and propagate straight to the
            // caller.
            return this.itemService.UploadItemStockImage(request, shopId);
        }
    }
}
