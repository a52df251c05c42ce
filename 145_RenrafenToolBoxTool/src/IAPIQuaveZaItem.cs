/*
 * Declares Youzan calls keyed by the local int shop id, with SDK types grouped by sub-namespace:
 * Item for single, inventory and on-sale reads, Product for add and update, Category for
 * categories, promotions and tags, and Image for picture upload.
 */
using ObdeBex;
using ObdeBex.Request;
using ObdeBex.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Youzan (QuaveZa) item, category and image calls, keyed by local shop id.
    /// </summary>
    public interface IAPIQuaveZaItem
    {
        ObdeBex.Response.Item.ItemGetResponse GetItem(ObdeBex.Request.Item.ItemGetRequest request, int shopId);

        ObdeBex.Response.Product.ItemAddResponse UploadAddItem(ObdeBex.Request.Product.ItemAddRequest request, int shopId);

        /// <summary>
        /// Method names keep the SDK spellings Categroies and Promoions, matching their request and
        /// response types.
        /// </summary>
        ObdeBex.Response.Category.ItemCategroiesGetResponse GetItemCategroies(ObdeBex.Request.Category.ItemCategroiesGetRequest request, int shopId);

        ObdeBex.Response.Category.ItemCategoriesPromoionsGetResponse GetItemCategoriesPromoions(ObdeBex.Request.Category.ItemCategoriesPromoionsGetRequest request, int shopId);

        ObdeBex.Response.Category.ItemCategoriesTagsResponse GetItemCategoriesTags(ObdeBex.Request.Category.ItemCategoriesTagsRequest request, int shopId);

        /// <summary>
        /// The parameter is spelled requeset here and in GetOnsaleItems, so callers using named
        /// arguments must write it that way.
        /// </summary>
        ObdeBex.Response.Item.GetInventoryItemsResponse GetInventoryItems(ObdeBex.Request.Item.GetInventoryItemsRequest requeset, int shopId);

        ObdeBex.Response.Item.GetOnsaleItemsResponse GetOnsaleItems(ObdeBex.Request.Item.GetOnsaleItemsRequest requeset, int shopId);

        ObdeBex.Response.Product.ItemUpdateResponse UpdateItem(ObdeBex.Request.Product.ItemUpdateRequest request, int shopId);

        ObdeBex.Response.Image.ImageUploadResponse UploadImage(ObdeBex.Request.Image.ImageUploadRequest request, int shopId);
    }
}
