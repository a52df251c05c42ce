/*
 * Adapts an IQQBuySkuService to the IAPIQQ interface. Every method passes its request and shopId
 * straight to the service and returns the service's response as is. There is no validation, retry
 * or error handling, so failures and empty results come back exactly as the service produces them.
 * The service is supplied once in the constructor and cannot be replaced afterwards.
 */
using Renrafen.ToolBox.Tool;
using QQBuyApi;

using QQBuySdk.Request;
using QQBuySdk.Response;

namespace QQBuyApi
{
    class QQBuyToolApi : IAPIQQ
    {
        /// <summary>
        /// The only collaborator: SKU, picture, shop category and cooperator calls all go through
        /// this one service.
        /// </summary>
        private IQQBuySkuService skuService;
        /// <summary>
        /// There is no null check, so a null service is stored and only throws
        /// NullReferenceException on the first forwarded call.
        /// </summary>
        public QQBuyToolApi(IQQBuySkuService service)
        {
            skuService = null;
            skuService = service;
        }

        #region IAPIQQ 成员

        /// <summary>
        /// shopId is forwarded untouched; the service, not this class, decides which shop it
        /// selects.
        /// </summary>
        public GetStoreListResponse GetStoreList(GetStoreListRequest request, int shopId)
        {
            return skuService.GetStoreList(request, shopId);
        }

        public GetAllPrecedenceResponse GetAllPrecedence(GetAllPrecedenceRequest request, int shopId)
        {
            return skuService.GetAllPrecedence(request, shopId);
        }

        public AddSKUResponse AddSKU(AddSKURequest request, int shopId)
        {
            return skuService.AddSKU(request, shopId);
        }

        public ModifySKUResponse ModifySKU(ModifySKURequest request, int shopId)
        {
            return skuService.ModifySKU(request, shopId);
        }

        public AddSKUDetailResponse AddSKUDetail(AddSKUDetailRequest request, int shopId)
        {
            return skuService.AddSKUDetail(request, shopId);
        }

        public AddSKUPicResponse AddSKUPic(AddSKUPicRequest request, int shopId)
        {
            return skuService.AddSKUPic(request, shopId);
        }

        /// <summary>
        /// Changes stock for a single SKU request; BatchModifySKUStock below sends several in one
        /// request through the same service.
        /// </summary>
        public ModifySKUStockResponse ModifySKUStock(ModifySKUStockRequest request, int shopId)
        {
            return skuService.ModifySKUStock(request, shopId);
        }

        public GetSKUInfoResponse GetSKUInfo(GetSKUInfoRequest request, int shopId)
        {
            return skuService.GetSKUInfo(request, shopId);
        }

        public GetSKUDetailResponse GetSKUDetail(GetSKUDetailRequest request, int shopId)
        {
            return skuService.GetSKUDetail(request, shopId);
        }

        public GetItemIdBySkuIdResponse GetItemIdBySkuId(GetItemIdBySkuIdRequest request, int shopId)
        {
            return skuService.GetItemIdBySkuId(request, shopId);
        }

        public GetSKUPicListResponse GetSKUPicList(GetSKUPicListRequest request, int shopId)
        {
            return skuService.GetSKUPicList(request, shopId);
        }

        /// <summary>
        /// The index to delete travels inside the request object, and this wrapper does not check
        /// it against GetSKUPicList.
        /// </summary>
        public DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(DeleteSKUPicByIndexRequest request, int shopId)
        {
            return skuService.DeleteSKUPicByIndex(request, shopId);
        }

        public BatchModifySKUStockResponse BatchModifySKUStock(BatchModifySKUStockRequest request, int shopId)
        {
            return skuService.BatchModifySKUStock(request, shopId);
        }

        public GetSKUListByTimeResponse GetSKUListByTime(GetSKUListByTimeRequest request, int shopId)
        {
            return skuService.GetSKUListByTime(request, shopId);
        }

        public GetSkuPicReferResponse GetSkuPicRefer(GetSkuPicReferRequest request, int shopId)
        {
            return skuService.GetSkuPicRefer(request, shopId);
        }

        public FetchSpuInfoResponse FetchSpuInfo(FetchSpuInfoRequest request, int shopId)
        {
            return skuService.FetchSpuInfo(request, shopId);
        }

        public GetSkuListResponse GetSkuList(GetSkuListRequest request, int shopId)
        {
            return skuService.GetSkuList(request, shopId);
        }

        /// <summary>
        /// The four shop category methods from here on share one shape: request in, service
        /// response out, with no order enforced among add, update, delete and verify.
        /// </summary>
        public AddShopCategoryResponse AddShopCategory(AddShopCategoryRequest request, int shopId)
        {
            return skuService.AddShopCategory(request, shopId);
        }

        public UpdateShopCategoryResponse UpdateShopCategory(UpdateShopCategoryRequest request, int shopId)
        {
            return skuService.UpdateShopCategory(request, shopId);
        }

        public DeleteShopCategoryResponse DeleteShopCategory(DeleteShopCategoryRequest request, int shopId)
        {
            return skuService.DeleteShopCategory(request, shopId);
        }

        public VerifyShopCategoryResponse VerifyShopCategory(VerifyShopCategoryRequest request, int shopId)
        {
            return skuService.VerifyShopCategory(request, shopId);
        }

        #endregion

        /// <summary>
        /// Declared outside the IAPIQQ region, but it forwards to the service the same way as every
        /// method above.
        /// </summary>
        public GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(GetCooperatorBaseInfoRequest request, int shopId)
        {
            return skuService.GetCooperatorBaseInfo(request, shopId);
        }
    }
}
