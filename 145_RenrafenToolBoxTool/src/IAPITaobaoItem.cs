/*
 * Declares item operations through the TOP SDK, each taking one request and the local int shop id:
 * listing and delisting, add, get, update, delete, image and property-image upload, inventory and
 * on-sale lists, promotion, seller get and schema-based incremental update. Many also come in a
 * ...ByBt form with the very same request and response types, so the two paths differ only in
 * method name.
 */
using Top.Api.Util;
using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Item calls through the Taobao TOP SDK; the ...ByBt calls take the local shop id.
    /// </summary>
    public interface IAPITaobaoItem
    {
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId);

        ItemAddResponse Add(ItemAddRequest request, int shopId);

        /// <summary>
        /// Get and ItemSellerGet both read one item but take different request types,
        /// ItemGetRequest and ItemSellerGetRequest.
        /// </summary>
        ItemGetResponse Get(ItemGetRequest request, int shopId);

        ItemUpdateResponse Update(ItemUpdateRequest request, int shopId);

        ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId);

        ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId);

        ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId);

        ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId);

        UmpPromotionGetResponse GetUmpPromotion(UmpPromotionGetRequest request, int shopId);

        ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId);

        ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId);

        ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId);

        /// <summary>
        /// The ByBt forms start here; Listing, Get, GetUmpPromotion, ItemSellerGet and the schema
        /// calls have no ByBt counterpart.
        /// </summary>
        ItemAddResponse AddByBt(ItemAddRequest request, int shopId);

        ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int shopId);

        ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int shopId);

        ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int shopId);

        ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int shopId);

        ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int shopId);

        ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int shopId);

        ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int shopId);

        /// <summary>
        /// JointImg and JoinProImg have no ByBt form; note the stems Joint and Join differ between
        /// the two names.
        /// </summary>
        ItemJointImgResponse JointImg(ItemJointImgRequest request, int shopId);

        ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int shopId);
    }
}
