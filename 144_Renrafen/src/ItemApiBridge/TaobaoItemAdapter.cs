/*
 * Exposes Taobao item operations through IAPITaobaoItem by passing each Top.Api request and user
 * id unchanged to the ITopItemService given at construction, then returning that service's
 * response as is. No method reads or changes the request, validates input or catches exceptions,
 * so all behaviour, errors included, comes from the wrapped service. Most methods come in pairs
 * such as Add and AddByBt, each half calling the service method of the same name. The only shared
 * state is the one service reference.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
namespace ItemApiBridge {

    /// <summary>
    /// Internal, so code outside this assembly reaches it only through the IAPITaobaoItem
    /// interface.
    /// </summary>
    internal class TaobaoItemAdapter : IAPITaobaoItem {
        /// <summary>
        /// Set once in the constructor and read by every method; it must be non-null before any
        /// call, since each method dereferences it.
        /// </summary>
        private ItemApiServices.ITopItemService itemService;
        public TaobaoItemAdapter(ItemApiServices.ITopItemService service) {
            itemService = null;
            itemService = service;
        }
        /// <summary>
        /// The response object comes straight from the service, so any error the service reports,
        /// in the response or as an exception, reaches the caller unchanged.
        /// </summary>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int userId) {
            return itemService.Listing(request, userId);
        }
        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int userId) {
            return itemService.Delisting(request, userId);
        }

        public ItemDeleteResponse Delete(ItemDeleteRequest request, int userId) {
            return itemService.Delete(request, userId);
        }

        public ItemAddResponse Add(ItemAddRequest request, int userId) {
            return itemService.Add(request, userId);
        }
        public ItemGetResponse Get(ItemGetRequest request, int userId) {
            return itemService.Get(request, userId);
        }
        public ItemUpdateResponse Update(ItemUpdateRequest request, int userId) {
            return itemService.Update(request, userId);
        }
        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int userId) {
            return itemService.UploadImg(request, userId);
        }
        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int userId) {
            return itemService.UploadPropImg(request, userId);
        }
        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int userId) {
            return itemService.GetInventoryItemList(request, userId);
        }
        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int userId) {
            return itemService.GetOnsaleItemList(request, userId);
        }
        public UmpPromotionGetResponse GetUmpPromotion(UmpPromotionGetRequest request, int userId) {
            return itemService.GetUmpPromotion(request, userId);
        }
        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int userId) {
            return itemService.ItemSellerGet(request, userId);
        }
        /// <summary>
        /// The schema increment pair gets no extra handling here: fetching the schema with
        /// ItemIncrementUpdateSchemaGet and sending the update with ItemSchemaIncrementUpdate are
        /// both left to the service, and no order is enforced between them.
        /// </summary>
        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(
        ItemSchemaIncrementUpdateRequest request, int userId) {
            return itemService.ItemSchemaIncrementUpdate(request, userId);
        }
        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(
        ItemIncrementUpdateSchemaGetRequest request, int userId) {
            return itemService.ItemIncrementUpdateSchemaGet(request, userId);
        }
        /// <summary>
        /// The ByBt variants take the same request and response types as their counterparts above
        /// and forward to the ByBt method of the same name; the caller alone decides which path is
        /// used.
        /// </summary>
        public ItemAddResponse AddByBt(ItemAddRequest request, int userId) {
            return itemService.AddByBt(request, userId);
        }
        public ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int userId) {
            return itemService.UpdateByBt(request, userId);
        }
        public ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int userId) {
            return itemService.UploadImgByBt(request, userId);
        }
        public ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int userId) {
            return itemService.UploadPropImgByBt(request, userId);
        }
        public ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int userId) {
            return itemService.GetInventoryItemListByBt(request, userId);
        }
        public ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int userId) {
            return itemService.GetOnsaleItemListByBt(request, userId);
        }

        public ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int userId) {
            return itemService.DelistingByBt(request, userId);
        }
        public ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int userId) {
            return itemService.DeleteByBt(request, userId);
        }
        public ItemJointImgResponse JointImg(ItemJointImgRequest request, int userId) {
            return itemService.JointImg(request, userId);
        }
        /// <summary>
        /// Named JoinProImg although its request and response types are the ItemJointPropimg ones;
        /// the name matches the service method it calls.
        /// </summary>
        public ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int userId) {
            return itemService.JoinProImg(request, userId);
        }
    }
}
