/*
 * Adapts the tool's item API interface to the injected service. Every method passes its request
 * and shop index unchanged to one service call and returns that call's response as it is. No state
 * is kept apart from the service reference, and nothing is cached or retried here. Errors and null
 * responses come back to the caller exactly as the service produces them, so callers must check
 * the response themselves.
 */
using ObdeBex.Request.Item;
using ObdeBex.Response.Item;
using ObdeBex.Request.Product;
using ObdeBex.Response.Product;
using ObdeBex.Request.Image;
using ObdeBex.Response.Image;
using ObdeBex.Request.Category;
using ObdeBex.Response.Category;

namespace ItemApi
{
    class ItemApiClient: Renrafen.ToolBox.Tool.IAPIQuaveZaItem
    {
        /// <summary>
        /// Only the constructor sets this field. Every method dereferences it without a check, so a
        /// null service makes each call throw NullReferenceException.
        /// </summary>
        Services.QuaveZa.IQuaveZaService quaveZaService;
        public ItemApiClient(Services.QuaveZa.IQuaveZaService service)
        {
            quaveZaService = null;

            quaveZaService = service;
        }

        public ItemGetResponse GetItem(ItemGetRequest request, int shopIndex)
        {
            return quaveZaService.GetItemCategoriesPromoions(request, shopIndex);
        }

        /// <summary>
        /// Adding an item, updating an item and uploading an image are the calls here that send
        /// data to the service rather than only reading it.
        /// </summary>
        public ItemAddResponse UploadAddItem(ItemAddRequest request, int shopIndex)
        {
            return quaveZaService.UploadAddItem(request, shopIndex);
        }

        public ItemCategroiesGetResponse GetItemCategroies(ItemCategroiesGetRequest request, int shopIndex)
        {
            return quaveZaService.GetItemCategroies(request, shopIndex);
        }

        public ItemCategoriesPromoionsGetResponse GetItemCategoriesPromoions(ItemCategoriesPromoionsGetRequest request, int shopIndex)
        {
            return quaveZaService.GetItemCategoriesPromoions(request, shopIndex);
        }

        public ItemCategoriesTagsResponse GetItemCategoriesTags(ItemCategoriesTagsRequest request, int shopIndex)
        {
            return quaveZaService.GetItemCategoriesTags(request, shopIndex);
        }

        /// <summary>
        /// Inventory items and on-sale items are separate service calls, each with its own request
        /// and response types.
        /// </summary>
        public GetInventoryItemsResponse GetInventoryItems(GetInventoryItemsRequest request, int shopIndex)
        {
            return quaveZaService.GetInventoryItems(request, shopIndex);
        }

        public GetOnsaleItemsResponse GetOnsaleItems(GetOnsaleItemsRequest request, int shopIndex)
        {
            return quaveZaService.GetOnsaleItems(request, shopIndex);
        }

        public ItemUpdateResponse UpdateItem(ItemUpdateRequest request, int shopIndex)
        {
            return quaveZaService.UpdateItem(request, shopIndex);
        }
        public ImageUploadResponse UploadImage(ImageUploadRequest request, int shopIndex)
        {
            return quaveZaService.UploadImage(request, shopIndex);
        }

    }
}
