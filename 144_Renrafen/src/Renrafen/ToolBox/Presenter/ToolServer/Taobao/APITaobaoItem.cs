/*
 * Passes each Taobao item request to the IAPITaobaoItemService given to the constructor and
 * returns its response unchanged. These cover listing, delisting, delete, add, get and update,
 * main and property image upload, inventory and on-sale lists, seller get, schema-based
 * incremental update, and image joining. Most operations exist twice, as a plain form and a ByBt
 * form with the same request and response types. The class keeps no state and decides nothing, so
 * the caller chooses which route runs by the method it calls.
 */
using Top.Api.Util;


using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    internal class APITaobaoItem : IAPITaobaoItem
    {
        /// <summary>
        /// Set once by the constructor; a null service makes the first call throw
        /// NullReferenceException.
        /// </summary>
        private IAPITaobaoItemService _aPITaobaoItemService = null;

        public APITaobaoItem(IAPITaobaoItemService aPITaobaoItemService)
        {
            _aPITaobaoItemService = aPITaobaoItemService;
        }

        #region IAPITaobaoItem 成员

        /// <summary>
        /// Listing and Delisting forward the SDK's listing and delisting requests; like every
        /// method here, they make one service call and never retry.
        /// </summary>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId)
        {
            return _aPITaobaoItemService.Listing(request, shopId);
        }

        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            return _aPITaobaoItemService.Delisting(request, shopId);
        }

        public ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId)
        {
            return _aPITaobaoItemService.Delete(request, shopId);
        }

        public ItemAddResponse Add(ItemAddRequest request, int shopId)
        {
            return _aPITaobaoItemService.Add(request, shopId);
        }

        /// <summary>
        /// Get returns whatever the service returns; a null response or one carrying an error is
        /// not inspected here.
        /// </summary>
        public ItemGetResponse Get(ItemGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.Get(request, shopId);
        }

        public ItemUpdateResponse Update(ItemUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.Update(request, shopId);
        }

        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId)
        {
            return _aPITaobaoItemService.UploadImg(request, shopId);
        }

        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            return _aPITaobaoItemService.UploadPropImg(request, shopId);
        }

        /// <summary>
        /// List calls forward a single request, so paging and field selection must be set on the
        /// request by the caller.
        /// </summary>
        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.GetInventoryItemList(request, shopId);
        }

        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.GetOnsaleItemList(request, shopId);
        }

        public UmpPromotionGetResponse GetUmpPromotion(UmpPromotionGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.GetUmpPromotion(request, shopId);
        }

        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.ItemSellerGet(request, shopId);
        }

        /// <summary>
        /// The schema get and the increment update are forwarded separately; nothing here carries
        /// the schema from one call to the other.
        /// </summary>
        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.ItemSchemaIncrementUpdate(request, shopId);
        }

        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.ItemIncrementUpdateSchemaGet(request, shopId);
        }

        /// <summary>
        /// The ByBt methods accept exactly the same request objects as their plain counterparts, so
        /// one request can be sent by either route; only the service method differs.
        /// </summary>
        public ItemAddResponse AddByBt(ItemAddRequest request, int shopId)
        {
            return _aPITaobaoItemService.AddByBt(request, shopId);
        }

        public ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int shopId)
        {
            return _aPITaobaoItemService.UpdateByBt(request, shopId);
        }

        public ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int shopId)
        {
            return _aPITaobaoItemService.UploadImgByBt(request, shopId);
        }

        public ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int shopId)
        {
            return _aPITaobaoItemService.UploadPropImgByBt(request, shopId);
        }

        public ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.GetInventoryItemListByBt(request, shopId);
        }

        public ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int shopId)
        {
            return _aPITaobaoItemService.GetOnsaleItemListByBt(request, shopId);
        }

        public ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int shopId)
        {
            return _aPITaobaoItemService.DelistingByBt(request, shopId);
        }

        public ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int shopId)
        {
            return _aPITaobaoItemService.DeleteByBt(request, shopId);
        }

        /// <summary>
        /// JointImg and JoinProImg forward the joint-image requests for main and property images,
        /// each unchanged to the service method of the same name.
        /// </summary>
        public ItemJointImgResponse JointImg(ItemJointImgRequest request, int shopId)
        {
            return _aPITaobaoItemService.JointImg(request, shopId);
        }

        public ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int shopId)
        {
            return _aPITaobaoItemService.JoinProImg(request, shopId);
        }
        #endregion
    }
}
