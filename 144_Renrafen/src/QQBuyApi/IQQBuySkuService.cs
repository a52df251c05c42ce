/*
 * Declares the QQBuy operations that callers run against one shop. Each member pairs a QQBuySdk
 * request with its own response type and takes the shop id as a separate argument, so one request
 * object can be sent on behalf of different shops. The operations cover store listing, SKU
 * creation, changes, details and pictures, single and batch stock changes, SKU lookups by id, time
 * or list, SPU fetch, shop-category upkeep and cooperator info. Because the interface is internal,
 * only code in the same assembly can use it.
 */
using Renrafen.ToolBox.Common;

namespace QQBuyApi
{
    /// <summary>
    /// The contract of QQBuyShopService, as its callers use it.
    /// </summary>
    internal interface IQQBuySkuService : Renrafen.ToolBox.Common.IServiceBase
    {
        QQBuySdk.Response.GetStoreListResponse GetStoreList(QQBuySdk.Request.GetStoreListRequest request, int shopId);
        QQBuySdk.Response.GetAllPrecedenceResponse GetAllPrecedence(QQBuySdk.Request.GetAllPrecedenceRequest request, int shopId);
        /// <summary>
        /// AddSKU, AddSKUDetail and AddSKUPic are separate calls, each with its own request type,
        /// and the interface sets no order among them.
        /// </summary>
        QQBuySdk.Response.AddSKUResponse AddSKU(QQBuySdk.Request.AddSKURequest request, int shopId);
        QQBuySdk.Response.ModifySKUResponse ModifySKU(QQBuySdk.Request.ModifySKURequest request, int shopId);
        QQBuySdk.Response.AddSKUDetailResponse AddSKUDetail(QQBuySdk.Request.AddSKUDetailRequest request, int shopId);
        QQBuySdk.Response.AddSKUPicResponse AddSKUPic(QQBuySdk.Request.AddSKUPicRequest request, int shopId);
        /// <summary>
        /// ModifySKUStock and BatchModifySKUStock take different request types, so the caller picks
        /// one by the request it builds.
        /// </summary>
        QQBuySdk.Response.ModifySKUStockResponse ModifySKUStock(QQBuySdk.Request.ModifySKUStockRequest request, int shopId);
        QQBuySdk.Response.GetSKUInfoResponse GetSKUInfo(QQBuySdk.Request.GetSKUInfoRequest request, int shopId);
        QQBuySdk.Response.GetSKUDetailResponse GetSKUDetail(QQBuySdk.Request.GetSKUDetailRequest request, int shopId);
        QQBuySdk.Response.GetItemIdBySkuIdResponse GetItemIdBySkuId(QQBuySdk.Request.GetItemIdBySkuIdRequest request, int shopId);
        QQBuySdk.Response.GetSKUPicListResponse GetSKUPicList(QQBuySdk.Request.GetSKUPicListRequest request, int shopId);
        QQBuySdk.Response.DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(QQBuySdk.Request.DeleteSKUPicByIndexRequest request, int shopId);
        QQBuySdk.Response.BatchModifySKUStockResponse BatchModifySKUStock(QQBuySdk.Request.BatchModifySKUStockRequest request, int shopId);
        QQBuySdk.Response.GetSKUListByTimeResponse GetSKUListByTime(QQBuySdk.Request.GetSKUListByTimeRequest request, int shopId);
        QQBuySdk.Response.GetSkuPicReferResponse GetSkuPicRefer(QQBuySdk.Request.GetSkuPicReferRequest request, int shopId);
        QQBuySdk.Response.FetchSpuInfoResponse FetchSpuInfo(QQBuySdk.Request.FetchSpuInfoRequest request, int shopId);
        QQBuySdk.Response.GetSkuListResponse GetSkuList(QQBuySdk.Request.GetSkuListRequest request, int shopId);
        /// <summary>
        /// The four shop-category members add, update, delete and verify, and each is scoped by
        /// shopId like every other member.
        /// </summary>
        QQBuySdk.Response.AddShopCategoryResponse AddShopCategory(QQBuySdk.Request.AddShopCategoryRequest request, int shopId);
        QQBuySdk.Response.UpdateShopCategoryResponse UpdateShopCategory(QQBuySdk.Request.UpdateShopCategoryRequest request, int shopId);
        QQBuySdk.Response.DeleteShopCategoryResponse DeleteShopCategory(QQBuySdk.Request.DeleteShopCategoryRequest request, int shopId);
        QQBuySdk.Response.VerifyShopCategoryResponse VerifyShopCategory(QQBuySdk.Request.VerifyShopCategoryRequest request, int shopId);
        QQBuySdk.Response.GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(QQBuySdk.Request.GetCooperatorBaseInfoRequest request, int shopId);
    }
}
