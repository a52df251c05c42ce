/*
 * Declares item calls on Top.Api request and response types, each taking a shopId alongside its
 * request: listing and delisting, add, get, update and delete, image uploads, inventory and
 * on-sale listings, promotion and schema queries, and joint images. A ByBt group repeats several
 * of these with identical signatures.
 */
using Renrafen.ToolBox.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoItemService : IServiceBase
    {
        //商品类
        ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId);

        ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId);

        ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId);

        ItemAddResponse Add(ItemAddRequest request, int shopId);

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

        #region 百川
        /// <summary>
        /// Each ByBt method mirrors a plain method with the same request and response types: Add,
        /// Update, UploadImg, UploadPropImg, GetInventoryItemList, GetOnsaleItemList, Delisting and
        /// Delete. Listing, Get, ItemSellerGet, the promotion and schema calls and the joint image
        /// calls have no ByBt form.
        /// </summary>
        ItemAddResponse AddByBt(ItemAddRequest request, int shopId);

        ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int shopId);

        ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int shopId);

        ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int shopId);

        ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int shopId);

        ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int shopId);

        ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int shopId);

        ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int shopId);

        #endregion

        ItemJointImgResponse JointImg(ItemJointImgRequest request, int shopId);

        ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int shopId);
    }
}
