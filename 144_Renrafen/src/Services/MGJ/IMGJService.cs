/*
 * Declares the MGJSDK calls that callers make on MgItemService. Each method takes one SDK request
 * object and an int shopID, and returns the response type that pairs with that request.
 */
using Renrafen.ToolBox.Common;

namespace Services.MGJ
{
    /// <summary>
    /// The contract of MgItemService, as its callers use it.
    /// </summary>
    internal interface IMGJService : Renrafen.ToolBox.Common.IServiceBase
    {
        MGJSDK.Response.Item.ItemOnsaleGetResponse GetOnsaleItem(MGJSDK.Request.Item.ItemOnsaleGetRequest request, int shopID);
        MGJSDK.Response.Shop.GetItemClassifyListResponse GetItemClassifyList(MGJSDK.Request.Shop.GetItemClassifyListRequest request, int shopID);
        MGJSDK.Response.Image.ImageUploadResponse UploadImage(MGJSDK.Request.Image.ImageUploadRequest request, int shopID);
        MGJSDK.Response.Item.AddItemResponse AddItem(MGJSDK.Request.Item.AddItemRequest request, int shopID);
        MGJSDK.Response.Item.UpdateItemResponse UpdateItem(MGJSDK.Request.Item.UpdateItemRequest request, int shopID);
        /// <summary>
        /// ItemGet takes its request and response types from the Order area of the SDK, not from
        /// Item.
        /// </summary>
        MGJSDK.Response.Order.ItemGetResponse ItemGet(MGJSDK.Request.Order.ItemGetRequest request, int shopID);
        MGJSDK.Response.Shop.GetXDShopSellerBrandResponse GetXDShopSellerBrand(MGJSDK.Request.Shop.GetXDShopSellerBrandRequest request, int shopID);
    }
}
