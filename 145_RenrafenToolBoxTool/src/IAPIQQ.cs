/*
 * Declares QQ Buy operations on SKUs, their details, pictures and stock, on shop categories and on
 * cooperator info; every call takes one SDK request and the local int shop id and returns the
 * response paired with that request.
 */
using QQBuySdk.Request;
using QQBuySdk.Response;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// QQ Buy (QQ网购) calls, keyed by local shop id.
    /// </summary>
    public interface IAPIQQ
    {
        QQBuySdk.Response.GetStoreListResponse GetStoreList(GetStoreListRequest request, int shopId);

        QQBuySdk.Response.GetAllPrecedenceResponse GetAllPrecedence(GetAllPrecedenceRequest request, int shopId);

        QQBuySdk.Response.AddSKUResponse AddSKU(AddSKURequest request, int shopId);

        QQBuySdk.Response.ModifySKUResponse ModifySKU(ModifySKURequest request, int shopId);

        /// <summary>
        /// Detail text and pictures are added through calls separate from AddSKU, each with its own
        /// request type.
        /// </summary>
        QQBuySdk.Response.AddSKUDetailResponse AddSKUDetail(AddSKUDetailRequest request, int shopId);

        QQBuySdk.Response.AddSKUPicResponse AddSKUPic(AddSKUPicRequest request, int shopId);

        /// <summary>
        /// Stock change through a single request; BatchModifySKUStock below is the batch form with
        /// its own request type.
        /// </summary>
        QQBuySdk.Response.ModifySKUStockResponse ModifySKUStock(ModifySKUStockRequest request, int shopId);

        QQBuySdk.Response.GetSKUInfoResponse GetSKUInfo(GetSKUInfoRequest request, int shopId);

        QQBuySdk.Response.GetSKUDetailResponse GetSKUDetail(GetSKUDetailRequest request, int shopId);

        QQBuySdk.Response.GetItemIdBySkuIdResponse GetItemIdBySkuId(GetItemIdBySkuIdRequest request, int shopId);

        QQBuySdk.Response.GetSKUPicListResponse GetSKUPicList(GetSKUPicListRequest request, int shopId);

        QQBuySdk.Response.DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(DeleteSKUPicByIndexRequest request, int shopId);

        QQBuySdk.Response.BatchModifySKUStockResponse BatchModifySKUStock(BatchModifySKUStockRequest request, int shopId);

        /// <summary>
        /// Time-window SKU listing; GetSkuList below is a separate call whose name differs in
        /// casing as well as in filter.
        /// </summary>
        QQBuySdk.Response.GetSKUListByTimeResponse GetSKUListByTime(GetSKUListByTimeRequest request, int shopId);

        QQBuySdk.Response.GetSkuPicReferResponse GetSkuPicRefer(GetSkuPicReferRequest request, int shopId);

        QQBuySdk.Response.FetchSpuInfoResponse FetchSpuInfo(FetchSpuInfoRequest request, int shopId);

        QQBuySdk.Response.GetSkuListResponse GetSkuList(GetSkuListRequest request, int shopId);

        /// <summary>
        /// The four shop-category calls (add, update, delete, verify) spell their request types
        /// with the QQBuySdk.Request prefix, the same namespace the using directive imports.
        /// </summary>
        QQBuySdk.Response.AddShopCategoryResponse AddShopCategory(QQBuySdk.Request.AddShopCategoryRequest request, int shopId);

        QQBuySdk.Response.UpdateShopCategoryResponse UpdateShopCategory(QQBuySdk.Request.UpdateShopCategoryRequest request, int shopId);

        QQBuySdk.Response.DeleteShopCategoryResponse DeleteShopCategory(QQBuySdk.Request.DeleteShopCategoryRequest request, int shopId);

        QQBuySdk.Response.VerifyShopCategoryResponse VerifyShopCategory(QQBuySdk.Request.VerifyShopCategoryRequest request, int shopId);

        /// <summary>
        /// The only cooperator-level read; like the others it still needs the local shop id.
        /// </summary>
        QQBuySdk.Response.GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(QQBuySdk.Request.GetCooperatorBaseInfoRequest request, int shopId);
    }
}
