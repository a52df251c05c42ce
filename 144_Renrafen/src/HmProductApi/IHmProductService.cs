/*
 * Declares a service contract over IServiceBase for HmSdk product calls. Each call takes an HmSdk
 * request object together with a string token, not an int shopId as the other platform services
 * here do, and returns the matching HmSdk response type.
 */
using Renrafen.ToolBox.Common;
using HmSdk.Request.Product;
using HmSdk.Response.Product;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
                                                
namespace HmProductApi {
    internal interface IHmProductService : Renrafen.ToolBox.Common.IServiceBase {
        /// <summary>
        /// Covers adding an item, reading all items, categories, freight and image upload, with one
        /// request and response type for each.
        /// </summary>
        HmSdk.Response.Product.AddItemResponse UploadAddItem(HmSdk.Request.Product.AddItemRequest request, string token);
        HmSdk.Response.Product.GetAllItemResponse GetAllItemResponse(HmSdk.Request.Product.GetAllItemRequest request, string token);
        HmSdk.Response.Product.CategoryResponse GetCatagorys(HmSdk.Request.Product.GetCategoryRequest request, string token);
        HmSdk.Response.Product.GetFreightResponse GetFreignts(HmSdk.Request.Product.GetFreightRequest request, string token);
        HmSdk.Response.Product.ImageUploadResponse AddUploadImage(HmSdk.Request.Product.ImageUploadRequest request, string token);
    }
}
