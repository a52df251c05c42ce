/*
 * Declares HuiMai product, category, freight and image calls; each takes an SDK request plus a
 * partner string, where the other platform interfaces take an int shop id, and returns the
 * response paired with that request.
 */
using HmSdk.Request.Product;
using HmSdk.Response.Product;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// HuiMai item calls, keyed by the partner.
    /// </summary>
    public interface IAPIHuiMaiItem
    {
        AddItemResponse UploadAddItem(AddItemRequest request, string partner);

        GetAllItemResponse GetProductAllItem(GetAllItemRequest request, string partner);

        CategoryResponse GetCatagorys(GetCategoryRequest request, string partner);

        GetFreightResponse GetFreignts(GetFreightRequest request, string partner);

        ImageUploadResponse AddUploadImage(ImageUploadRequest request, string partner);
    }
}
