/*
 * Declares the XD variant of the Mogujie calls with signatures identical to IAPIMGJItem, so both
 * take the same SDK request and response types and the same local int shop id. A caller chooses
 * the path by which interface it holds, not by the request it builds.
 */
using MGJSDK.Request.Image;
using MGJSDK.Request.Item;
using MGJSDK.Request.Order;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Image;
using MGJSDK.Response.Item;
using MGJSDK.Response.Order;
using MGJSDK.Response.Shop;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Mogujie XD item and image calls, keyed by local shop id.
    /// </summary>
    public interface IAPIMGJXDItem
    {
        ItemOnsaleGetResponse GetOnsaleItem(ItemOnsaleGetRequest request, int shopId);

        AddItemResponse AddItem(AddItemRequest request, int shopId);

        UpdateItemResponse UpdateItem(UpdateItemRequest request, int shopId);

        ImageUploadResponse UploadImage(ImageUploadRequest request, int shopId);

        ItemGetResponse ItemGet(ItemGetRequest request, int shopId);

        GetXDShopSellerBrandResponse GetXDShopSellerBrand(GetXDShopSellerBrandRequest request, int shopId);
    }
}
