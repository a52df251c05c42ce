/*
 * Declares the platform calls built on the MGJSDK request and response types. Each of the seven
 * methods takes one SDK request plus an integer local shop id and returns the matching SDK
 * response object.
 */
using Renrafen.ToolBox.Common;
using MGJSDK.Request.Item;
using MGJSDK.Response.Item;
using MGJSDK.Response.Shop;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Image;
using MGJSDK.Request.Image;
using MGJSDK.Response.Order;
using MGJSDK.Request.Order;

namespace Renrafen.ToolBox.Business.IService.ToolServer.MGJ
{
    /// <summary>
    /// Declares the same seven signatures as IAPIMGJXDItemService. Keep the two interfaces in step
    /// when a call is added or its parameters change.
    /// </summary>
    interface IAPIMGJItemService : IServiceBase
    {
        ItemOnsaleGetResponse GetOnsaleItem(ItemOnsaleGetRequest request, int shopId);
        GetItemClassifyListResponse GetItemClassifyList(GetItemClassifyListRequest request, int shopId);
        ImageUploadResponse UploadImage(ImageUploadRequest request, int shopId);
        AddItemResponse AddItem(AddItemRequest request, int shopId);
        UpdateItemResponse UpdateItem(UpdateItemRequest request, int shopId);
        ItemGetResponse ItemGet(ItemGetRequest request, int shopId);
        GetXDShopSellerBrandResponse GetXDShopSellerBrand(GetXDShopSellerBrandRequest request, int shopId);
    }
}
