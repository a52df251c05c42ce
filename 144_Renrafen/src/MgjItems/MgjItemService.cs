/*
 * Implements IAPIMGJItem by forwarding each MGJSDK request and its userId to the
 * MgjItemApi.IMgjItemService passed to the constructor, and returns the response untouched. The
 * operations cover reading on-sale items and single items, shop classifications and seller brands,
 * as well as adding and updating items and uploading images. MgjXdItemService exposes the same
 * method set over a different service interface.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Api;

using MGJSDK;

namespace MgjItems
{
    class MgjItemService : IAPIMGJItem
    {
        /// <summary>
        /// Assigned only in the constructor, and every operation goes through it.
        /// </summary>
        private MgjItemApi.IMgjItemService _apiBase;

        public MgjItemService(MgjItemApi.IMgjItemService o)
        {
            _apiBase = null;
            _apiBase = o;
        }

        #region 平台操作
        /// <summary>
        /// 获取宝贝
        /// </summary>
        public MGJSDK.Response.Item.ItemOnsaleGetResponse GetOnsaleItem(MGJSDK.Request.Item.ItemOnsaleGetRequest o, int userId)
        {
            return this._apiBase.GetOnsaleItem(o, userId);
        }

        /// <summary>
        /// Exposed as GetShopClassifyList, but it calls the service's GetItemClassifyList with the
        /// same request.
        /// </summary>
        public MGJSDK.Response.Shop.GetItemClassifyListResponse GetShopClassifyList(MGJSDK.Request.Shop.GetItemClassifyListRequest o, int userId)
        {
            return this._apiBase.GetItemClassifyList(o, userId);
        }

        public MGJSDK.Response.Item.AddItemResponse AddItem(MGJSDK.Request.Item.AddItemRequest o, int userId)
        {
            return this._apiBase.AddItem(o, userId);
        }

        public MGJSDK.Response.Item.UpdateItemResponse UpdateItem(MGJSDK.Request.Item.UpdateItemRequest o, int userId)
        {
            return this._apiBase.UpdateItem(o, userId);
        }

        public MGJSDK.Response.Image.ImageUploadResponse UploadImage(MGJSDK.Request.Image.ImageUploadRequest o, int userId)
        {
            return this._apiBase.UploadImage(o, userId);
        }

        /// <summary>
        /// The request and response types for this call live in MGJSDK's Order namespace rather
        /// than its Item namespace.
        /// </summary>
        public MGJSDK.Response.Order.ItemGetResponse ItemGet(MGJSDK.Request.Order.ItemGetRequest o, int userId)
        {
            return this._apiBase.ItemGet(o, userId);
        }

        public MGJSDK.Response.Shop.GetXDShopSellerBrandResponse GetXDShopSellerBrand(MGJSDK.Request.Shop.GetXDShopSellerBrandRequest o, int userId)
        {
            return this._apiBase.GetXDShopSellerBrand(o, userId);
        }
        #endregion
    }
}
