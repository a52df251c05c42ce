/*
 * Adapts the IAPIQQ tool interface onto an injected IAPIQQService. Each public method hands its
 * QQBuySdk request and shop id to the service method of the same name and returns that service's
 * response object unchanged. The class keeps no state besides the service reference and adds no
 * validation, retries or error handling. It needs no particular call order, and any exception or
 * error response from the service reaches the caller as is.
 */
using QQBuySdk.Request;
using QQBuySdk.Response;
using Renrafen.ToolBox.Business.IService.ToolServer.QQ;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    class APIQQ : Renrafen.ToolBox.Tool.IAPIQQ
    {
        /// <summary>
        /// Set only by the constructor; every method dereferences it without a check, so a null
        /// service shows up as a NullReferenceException on the first call, not at construction.
        /// </summary>
        IAPIQQService _aPIQQService = null;
        public APIQQ(IAPIQQService aPIQQService)
        {
            _aPIQQService = aPIQQService;
        }

        /// <summary>
        /// Store and precedence reads come first; like every method below, shopId is not
        /// interpreted here and is forwarded with the request.
        /// </summary>
        public QQBuySdk.Response.GetStoreListResponse GetStoreList(GetStoreListRequest request, int shopId)
        {
            return _aPIQQService.GetStoreList(request, shopId);
        }

        public QQBuySdk.Response.GetAllPrecedenceResponse GetAllPrecedence(GetAllPrecedenceRequest request, int shopId)
        {
            return _aPIQQService.GetAllPrecedence(request, shopId);
        }

        /// <summary>
        /// Creating a SKU, changing it, and adding its detail or pictures are separate forwarded
        /// calls; this class does not chain them, so any sequencing between them is up to the
        /// caller.
        /// </summary>
        public QQBuySdk.Response.AddSKUResponse AddSKU(AddSKURequest request, int shopId)
        {
            return _aPIQQService.AddSKU(request, shopId);
        }

        public QQBuySdk.Response.ModifySKUResponse ModifySKU(ModifySKURequest request, int shopId)
        {
            return _aPIQQService.ModifySKU(request, shopId);
        }

        public QQBuySdk.Response.AddSKUDetailResponse AddSKUDetail(AddSKUDetailRequest request, int shopId)
        {
            return _aPIQQService.AddSKUDetail(request, shopId);
        }

        public QQBuySdk.Response.AddSKUPicResponse AddSKUPic(AddSKUPicRequest request, int shopId)
        {
            return _aPIQQService.AddSKUPic(request, shopId);
        }

        /// <summary>
        /// Single-SKU stock change; BatchModifySKUStock below forwards a batch request to its own
        /// service method rather than looping over this one.
        /// </summary>
        public QQBuySdk.Response.ModifySKUStockResponse ModifySKUStock(ModifySKUStockRequest request, int shopId)
        {
            return _aPIQQService.ModifySKUStock(request, shopId);
        }

        public QQBuySdk.Response.GetSKUInfoResponse GetSKUInfo(GetSKUInfoRequest request, int shopId)
        {
            return _aPIQQService.GetSKUInfo(request, shopId);
        }

        public QQBuySdk.Response.GetSKUDetailResponse GetSKUDetail(GetSKUDetailRequest request, int shopId)
        {
            return _aPIQQService.GetSKUDetail(request, shopId);
        }

        public QQBuySdk.Response.GetItemIdBySkuIdResponse GetItemIdBySkuId(GetItemIdBySkuIdRequest request, int shopId)
        {
            return _aPIQQService.GetItemIdBySkuId(request, shopId);
        }

        public QQBuySdk.Response.GetSKUPicListResponse GetSKUPicList(GetSKUPicListRequest request, int shopId)
        {
            return _aPIQQService.GetSKUPicList(request, shopId);
        }

        public QQBuySdk.Response.DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(DeleteSKUPicByIndexRequest request, int shopId)
        {
            return _aPIQQService.DeleteSKUPicByIndex(request, shopId);
        }

        /// <summary>
        /// The service's batch response is returned whole; any per-SKU outcome inside it is left
        /// for the caller to inspect.
        /// </summary>
        public QQBuySdk.Response.BatchModifySKUStockResponse BatchModifySKUStock(BatchModifySKUStockRequest request, int shopId)
        {
            return _aPIQQService.BatchModifySKUStock(request, shopId);
        }

        public QQBuySdk.Response.GetSKUListByTimeResponse GetSKUListByTime(GetSKUListByTimeRequest request, int shopId)
        {
            return _aPIQQService.GetSKUListByTime(request, shopId);
        }

        public QQBuySdk.Response.GetSkuPicReferResponse GetSkuPicRefer(GetSkuPicReferRequest request, int shopId)
        {
            return _aPIQQService.GetSkuPicRefer(request, shopId);
        }

        public QQBuySdk.Response.FetchSpuInfoResponse FetchSpuInfo(FetchSpuInfoRequest request, int shopId)
        {
            return _aPIQQService.FetchSpuInfo(request, shopId);
        }

        public QQBuySdk.Response.GetSkuListResponse GetSkuList(GetSkuListRequest request, int shopId)
        {
            return _aPIQQService.GetSkuList(request, shopId);
        }

        /// <summary>
        /// The four shop-category methods (add, update, delete, verify) spell out the
        /// QQBuySdk.Request types in full but forward exactly like the rest.
        /// </summary>
        public QQBuySdk.Response.AddShopCategoryResponse AddShopCategory(QQBuySdk.Request.AddShopCategoryRequest request, int shopId)
        {
            return _aPIQQService.AddShopCategory( request,  shopId);
        }

        public QQBuySdk.Response.UpdateShopCategoryResponse UpdateShopCategory(QQBuySdk.Request.UpdateShopCategoryRequest request, int shopId)
        {
            return _aPIQQService.UpdateShopCategory(request, shopId);
        }

        public QQBuySdk.Response.DeleteShopCategoryResponse DeleteShopCategory(QQBuySdk.Request.DeleteShopCategoryRequest request, int shopId)
        {
            return _aPIQQService.DeleteShopCategory(request, shopId);
        }

        public QQBuySdk.Response.VerifyShopCategoryResponse VerifyShopCategory(QQBuySdk.Request.VerifyShopCategoryRequest request, int shopId)
        {
            return _aPIQQService.VerifyShopCategory(request, shopId);
        }

        /// <summary>
        /// Cooperator base info is read per shop id in the same pass-through way.
        /// </summary>
        public QQBuySdk.Response.GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(QQBuySdk.Request.GetCooperatorBaseInfoRequest request, int shopId)
        {
            return _aPIQQService.GetCooperatorBaseInfo(request, shopId);
        }
    }
}
