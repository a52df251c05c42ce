/*
 * Declares a service contract over IServiceBase for MGJSDK calls. Each takes a request object and
 * an int shopId and returns the matching response type. Only the Item request and response
 * namespaces are imported, so the other members use fully qualified Shop, Image and Order types.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using MGJSDK.Request.Item;
using MGJSDK.Response.Item;
                                                
namespace MgjItemApi {
    internal interface IMgjItemService : Renrafen.ToolBox.Common.IServiceBase {
        MGJSDK.Response.Item.ItemOnsaleGetResponse GetOnsaleItem(MGJSDK.Request.Item.ItemOnsaleGetRequest request, int shopId);
        /// <summary>
        /// Classify-list and seller-brand lookups come from the MGJSDK Shop namespaces.
        /// </summary>
        MGJSDK.Response.Shop.GetItemClassifyListResponse GetItemClassifyList(MGJSDK.Request.Shop.GetItemClassifyListRequest request, int shopId);
        MGJSDK.Response.Image.ImageUploadResponse UploadImage(MGJSDK.Request.Image.ImageUploadRequest request, int shopId);
        MGJSDK.Response.Item.AddItemResponse AddItem(MGJSDK.Request.Item.AddItemRequest request, int shopId);
        MGJSDK.Response.Item.UpdateItemResponse UpdateItem(MGJSDK.Request.Item.UpdateItemRequest request, int shopId);
        /// <summary>
        /// ItemGet takes its request and response types from the Order namespaces, not the Item
        /// ones.
        /// </summary>
        MGJSDK.Response.Order.ItemGetResponse ItemGet(MGJSDK.Request.Order.ItemGetRequest request, int shopId);
        MGJSDK.Response.Shop.GetXDShopSellerBrandResponse GetXDShopSellerBrand(MGJSDK.Request.Shop.GetXDShopSellerBrandRequest request, int shopId);
    }
}
