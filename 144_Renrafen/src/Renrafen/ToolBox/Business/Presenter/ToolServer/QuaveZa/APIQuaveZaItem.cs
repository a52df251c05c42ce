/*
 * Passes each QuaveZa item, category, inventory, on-sale and image call straight to the
 * IAPIQuaveZaItemService given to the constructor, and returns that service's response unchanged.
 * The class adds no checks, retries or state of its own. A null request, a failed call or an
 * exception therefore comes from the service. shopId is forwarded as is on every call.
 */
using ObdeBex;
using ObdeBex.Request;
using ObdeBex.Response;

using Renrafen.ToolBox.Tool;

using Renrafen.ToolBox.Business.IService.ToolServer.QuaveZa;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.QuaveZa
{
    internal class APIQuaveZaItem : IAPIQuaveZaItem
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; if a null service is injected, the
        /// first method call throws NullReferenceException.
        /// </summary>
        private IAPIQuaveZaItemService _service = null;

        public APIQuaveZaItem(IAPIQuaveZaItemService service)
        {
            _service = service;
        }

        #region IAPIQuaveZaItem 成员

        public ObdeBex.Response.Item.ItemGetResponse GetItem(ObdeBex.Request.Item.ItemGetRequest request, int shopId)
        {
            return _service.GetItemCategoriesPromoions(request, shopId);
        }

        public ObdeBex.Response.Product.ItemAddResponse UploadAddItem(ObdeBex.Request.Product.ItemAddRequest request, int shopId)
        {
            return _service.UploadAddItem(request, shopId);
        }

        public ObdeBex.Response.Category.ItemCategroiesGetResponse GetItemCategroies(ObdeBex.Request.Category.ItemCategroiesGetRequest request, int shopId)
        {
            return _service.GetItemCategroies(request, shopId);
        }

        public ObdeBex.Response.Category.ItemCategoriesPromoionsGetResponse GetItemCategoriesPromoions(ObdeBex.Request.Category.ItemCategoriesPromoionsGetRequest request, int shopId)
        {
            return _service.GetItemCategoriesPromoions(request, shopId);
        }

        public ObdeBex.Response.Category.ItemCategoriesTagsResponse GetItemCategoriesTags(ObdeBex.Request.Category.ItemCategoriesTagsRequest request, int shopId)
        {
            return _service.GetItemCategoriesTags(request, shopId);
        }

        /// <summary>
        /// The request parameter keeps the spelling requeset here and in GetOnsaleItems, and it is
        /// forwarded unchanged.
        /// </summary>
        public ObdeBex.Response.Item.GetInventoryItemsResponse GetInventoryItems(ObdeBex.Request.Item.GetInventoryItemsRequest requeset, int shopId)
        {
            return _service.GetInventoryItems(requeset, shopId);
        }

        public ObdeBex.Response.Item.GetOnsaleItemsResponse GetOnsaleItems(ObdeBex.Request.Item.GetOnsaleItemsRequest requeset, int shopId)
        {
            return _service.GetOnsaleItems(requeset, shopId);
        }

        public ObdeBex.Response.Product.ItemUpdateResponse UpdateItem(ObdeBex.Request.Product.ItemUpdateRequest request, int shopId)
        {
            return _service.UpdateItem(request, shopId);
        }

        
        /// <summary>
        /// Image upload uses the same pass-through as the item calls, with no size or format check
        /// before the service sees the request.
        /// </summary>
        public ObdeBex.Response.Image.ImageUploadResponse UploadImage(ObdeBex.Request.Image.ImageUploadRequest request, int shopId)
        {
            return _service.UploadImage(request, shopId);
        }
        #endregion
    }
}
