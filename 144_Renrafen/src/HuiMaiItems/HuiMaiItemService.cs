/*
 * Implements IAPIHuiMaiItem on top of an HmProductApi.IHmProductService given to the constructor.
 * Each method takes an HmSdk request and a token string and forwards both untouched, so the caller
 * must supply the token. Unlike the services here that are keyed by userId, this class does not
 * resolve credentials itself.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Api;

using HmSdk;

namespace HuiMaiItems
{
    class HuiMaiItemService : IAPIHuiMaiItem
    {
        private HmProductApi.IHmProductService _apiBase;

        public HuiMaiItemService(HmProductApi.IHmProductService o)
        {
            _apiBase = null;
            _apiBase = o;
        }

        public HmSdk.Response.Product.AddItemResponse UploadAddItem(HmSdk.Request.Product.AddItemRequest o, string token)
        {
            return this._apiBase.UploadAddItem(o, token);
        }

        /// <summary>
        /// The service method called is GetAllItemResponse, so the name on the interface and the
        /// name on the service differ.
        /// </summary>
        public HmSdk.Response.Product.GetAllItemResponse GetProductAllItem(HmSdk.Request.Product.GetAllItemRequest o, string token)
        {
            return this._apiBase.GetAllItemResponse(o, token);
        }

        public HmSdk.Response.Product.CategoryResponse GetCatagorys(HmSdk.Request.Product.GetCategoryRequest o, string token)
        {
            return this._apiBase.GetCatagorys(o, token);
        }

        public HmSdk.Response.Product.GetFreightResponse GetFreignts(HmSdk.Request.Product.GetFreightRequest o, string token)
        {
            return this._apiBase.GetFreignts(o, token);
        }

        public HmSdk.Response.Product.ImageUploadResponse AddUploadImage(HmSdk.Request.Product.ImageUploadRequest o, string token)
        {
            return this._apiBase.AddUploadImage(o, token);
        }
    }
}
