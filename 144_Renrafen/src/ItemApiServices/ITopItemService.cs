/*
 * Declares the item service contract for Top API calls: every member takes a Top.Api request
 * object with an int shopId and returns the response type that matches that request. The members
 * cover listing and delisting, add, get, update and delete, image uploads, inventory and on-sale
 * queries, promotion and seller reads, schema-based increment updates, and a second set ending in
 * ByBt.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using Top.Api.Request;
using Top.Api.Response;
                                                
namespace ItemApiServices {
    internal interface ITopItemService : Renrafen.ToolBox.Common.IServiceBase {
        Top.Api.Response.ItemUpdateListingResponse Listing(Top.Api.Request.ItemUpdateListingRequest request, int shopId);
        Top.Api.Response.ItemUpdateDelistingResponse Delisting(Top.Api.Request.ItemUpdateDelistingRequest request, int shopId);
        Top.Api.Response.ItemDeleteResponse Delete(Top.Api.Request.ItemDeleteRequest request, int shopId);
        Top.Api.Response.ItemAddResponse Add(Top.Api.Request.ItemAddRequest request, int shopId);
        Top.Api.Response.ItemGetResponse Get(Top.Api.Request.ItemGetRequest request, int shopId);
        Top.Api.Response.ItemUpdateResponse Update(Top.Api.Request.ItemUpdateRequest request, int shopId);
        Top.Api.Response.ItemImgUploadResponse UploadImg(Top.Api.Request.ItemImgUploadRequest request, int shopId);
        Top.Api.Response.ItemPropimgUploadResponse UploadPropImg(Top.Api.Request.ItemPropimgUploadRequest request, int shopId);
        /// <summary>
        /// The two list queries use separate inventory and on-sale request types and return
        /// separate response types.
        /// </summary>
        Top.Api.Response.ItemsInventoryGetResponse GetInventoryItemList(Top.Api.Request.ItemsInventoryGetRequest request, int shopId);
        Top.Api.Response.ItemsOnsaleGetResponse GetOnsaleItemList(Top.Api.Request.ItemsOnsaleGetRequest request, int shopId);
        Top.Api.Response.UmpPromotionGetResponse GetUmpPromotion(Top.Api.Request.UmpPromotionGetRequest request, int shopId);
        Top.Api.Response.ItemSellerGetResponse ItemSellerGet(Top.Api.Request.ItemSellerGetRequest request, int shopId);
        /// <summary>
        /// Takes ItemSchemaIncrementUpdateRequest, while the next member takes
        /// ItemIncrementUpdateSchemaGetRequest; the pair uses distinct request and response types.
        /// </summary>
        Top.Api.Response.ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(Top.Api.Request.ItemSchemaIncrementUpdateRequest request, int shopId);
        Top.Api.Response.ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(Top.Api.Request.ItemIncrementUpdateSchemaGetRequest request, int shopId);
        /// <summary>
        /// From here, eight members ending in ByBt repeat the exact request and response types of
        /// Add, Update, UploadImg, UploadPropImg, GetInventoryItemList, GetOnsaleItemList,
        /// Delisting and Delete. Listing, Get, GetUmpPromotion, ItemSellerGet, the schema pair and
        /// the joint-image pair have no ByBt counterpart.
        /// </summary>
        Top.Api.Response.ItemAddResponse AddByBt(Top.Api.Request.ItemAddRequest request, int shopId);
        Top.Api.Response.ItemUpdateResponse UpdateByBt(Top.Api.Request.ItemUpdateRequest request, int shopId);
        Top.Api.Response.ItemImgUploadResponse UploadImgByBt(Top.Api.Request.ItemImgUploadRequest request, int shopId);
        Top.Api.Response.ItemPropimgUploadResponse UploadPropImgByBt(Top.Api.Request.ItemPropimgUploadRequest request, int shopId);
        Top.Api.Response.ItemsInventoryGetResponse GetInventoryItemListByBt(Top.Api.Request.ItemsInventoryGetRequest request, int shopId);
        Top.Api.Response.ItemsOnsaleGetResponse GetOnsaleItemListByBt(Top.Api.Request.ItemsOnsaleGetRequest request, int shopId);
        Top.Api.Response.ItemUpdateDelistingResponse DelistingByBt(Top.Api.Request.ItemUpdateDelistingRequest request, int shopId);
        Top.Api.Response.ItemDeleteResponse DeleteByBt(Top.Api.Request.ItemDeleteRequest request, int shopId);
        /// <summary>
        /// JointImg and JoinProImg take the joint image request types, which are separate from the
        /// ItemImgUpload and ItemPropimgUpload types that the upload calls use.
        /// </summary>
        Top.Api.Response.ItemJointImgResponse JointImg(Top.Api.Request.ItemJointImgRequest request, int shopId);
        Top.Api.Response.ItemJointPropimgResponse JoinProImg(Top.Api.Request.ItemJointPropimgRequest request, int shopId);
    }
}
