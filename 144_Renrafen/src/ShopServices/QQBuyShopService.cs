/*
 * Forwards shop, store and SKU operations to a remote open API on behalf of one stored shop
 * record. Each public method takes a typed request and a local shop id and runs ValidateRequest,
 * which loads the shop through the injected data-access object. It then derives a cooperator id
 * from the shop's Username, gets an auth token for that shop, stamps the id onto the request and
 * hands everything to the shared OAuth client from OpenApiClientHolder. Validation failures come
 * back as a newly built response carrying string-table error text instead of an exception. The
 * only instance state is the DAO set in the constructor.
 */
using System;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient;



namespace ShopServices
{
    /// <summary>
    /// Implements both service interfaces with one public method per request type, and every method
    /// follows the same validate, stamp and execute sequence. To add an operation, copy that
    /// sequence. The shop-category methods also set ShopId on the request.
    /// </summary>
    class QQBuyShopService : QQBuyApi.IQQBuySkuService, IServiceBase
    {
        /// <summary>
        /// The only source of shop records. ValidateRequest reads it through GetShopById, and it is
        /// never reassigned after construction.
        /// </summary>
        App.ShopDao.IShopBaseDataDao shopDao;
        /// <summary>
        /// Takes the DAO from the caller. Nothing here checks it for null, so a null DAO only fails
        /// later, when a positive shop id reaches GetShopById.
        /// </summary>
        public QQBuyShopService(App.ShopDao.IShopBaseDataDao shopDao)
        {
            this.shopDao = null;
            this.shopDao = shopDao;
        }
        /// <summary>
        /// Decides whether a call may proceed. It returns true with shop set, or false with
        /// response set to a ready-made error the caller returns as is. There are three paths. A
        /// null request gives false and an error response. A shopId of 0 or less gives true with an
        /// empty Sys_shop and skips the DAO. Any other id is looked up, and a missing row gives
        /// false with a different error code. The TResponse constraint guarantees the ErrorCode and
        /// ErrorMessage setters exist.
        /// </summary>
        private bool ValidateRequest<TResponse>(QQBuySdk.Request.QQBuyRequest<TResponse> request, int shopId, out TResponse response, out Sys_shop shop) where TResponse : QQBuySdk.QQBuyResponse
        {
            // Out parameters must be assigned on every path before returning, so both start at
            // their defaults. On the true paths the response stays null, and the public methods
            // overwrite it after Execute.
            response = default(TResponse);
            shop = null;
            if (null == request)
            {
                // Activator.CreateInstance<TResponse> lets this one helper build the failure
                // object for any response type. It needs a public parameterless constructor on
                // that type, or it throws at run time.
                response = System.Activator.CreateInstance<TResponse>();
                // Code and message come from separate string-table entries. The null-request case
                // and the missing-shop case use different code entries, so callers can tell them
                // apart by ErrorCode.
                response.ErrorCode = Resources2.StringTable.GetText2(54026);
                response.ErrorMessage = Resources2.StringTable.GetText2(54036);
                return false;
            }
            else
            {
                // Non-positive ids never touch the DAO. The callers then read Username from this
                // blank record, so the cooperator id becomes whatever DataConvert.ToLong yields
                // for an unset Username, and the token is requested for a shop with no stored
                // data.
                if (shopId <= 0)
                {
                    shop = new Sys_shop();
                    return true;
                }
                // A positive id is the local row key. For example, shopId 12 loads row 12, and a
                // null result means no such shop and falls through to the error branch below.
                shop = this.shopDao.GetShopById(shopId);
                if (null == shop)
                {
                    response = System.Activator.CreateInstance<TResponse>();
                    response.ErrorCode = Resources2.StringTable.GetText2(47750);
                    response.ErrorMessage = Resources2.StringTable.GetText2(54052);
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Fetches the store list for the shop. It is the first of the identical pass-through
        /// methods, so the notes on these steps hold for every method below.
        /// </summary>
        public QQBuySdk.Response.GetStoreListResponse GetStoreList(QQBuySdk.Request.GetStoreListRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetStoreListResponse response = null;
            // On failure the already-built error response is returned at once. No token is fetched
            // and no remote call is made.
            if (!this.ValidateRequest<QQBuySdk.Response.GetStoreListResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            // The remote side identifies the shop by the numeric value of its stored Username, not
            // by the local shopId. The same value goes both into the request and into Execute.
            long cooperatorId = DataConvert.ToLong(shop.Username);
            // The token is resolved per shop record on every call. Any caching or refresh is left
            // to AuthTokenManager.
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            // The id must be on the request before Execute, because the client sends the request
            // object as given. Any CooperatorId the caller set beforehand is overwritten.
            request.CooperatorId = cooperatorId;
            // The client's result replaces the null placeholder unchanged. No error translation
            // happens here, so a failed remote call reaches the caller through whatever fields
            // Execute fills.
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Fetches all precedence entries for the shop, using the same validate, stamp and execute
        /// steps as GetStoreList.
        /// </summary>
        public QQBuySdk.Response.GetAllPrecedenceResponse GetAllPrecedence(QQBuySdk.Request.GetAllPrecedenceRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetAllPrecedenceResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetAllPrecedenceResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Creates a SKU under the shop's cooperator id. The caller fills the SKU fields, and this
        /// method only adds the id and the token.
        /// </summary>
        public QQBuySdk.Response.AddSKUResponse AddSKU(QQBuySdk.Request.AddSKURequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.AddSKUResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.AddSKUResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Modifies an existing SKU. It is a straight pass-through, and the request must already
        /// identify the SKU because only CooperatorId is set here.
        /// </summary>
        public QQBuySdk.Response.ModifySKUResponse ModifySKU(QQBuySdk.Request.ModifySKURequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.ModifySKUResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.ModifySKUResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Adds detail content to a SKU through the shared client, with the same validation and
        /// stamping as the other methods.
        /// </summary>
        public QQBuySdk.Response.AddSKUDetailResponse AddSKUDetail(QQBuySdk.Request.AddSKUDetailRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.AddSKUDetailResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.AddSKUDetailResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Uploads or attaches a SKU picture. Picture data travels inside the request, and this
        /// method only adds the cooperator id and token.
        /// </summary>
        public QQBuySdk.Response.AddSKUPicResponse AddSKUPic(QQBuySdk.Request.AddSKUPicRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.AddSKUPicResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.AddSKUPicResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Changes stock for a single SKU. BatchModifySKUStock below does the same for several SKUs
        /// in one request.
        /// </summary>
        public QQBuySdk.Response.ModifySKUStockResponse ModifySKUStock(QQBuySdk.Request.ModifySKUStockRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.ModifySKUStockResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.ModifySKUStockResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Reads SKU information. A shopId of 0 or less still reaches the remote call, using the
        /// blank shop from ValidateRequest.
        /// </summary>
        public QQBuySdk.Response.GetSKUInfoResponse GetSKUInfo(QQBuySdk.Request.GetSKUInfoRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSKUInfoResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSKUInfoResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Reads the detail content of a SKU, the read-side counterpart of AddSKUDetail.
        /// </summary>
        public QQBuySdk.Response.GetSKUDetailResponse GetSKUDetail(QQBuySdk.Request.GetSKUDetailRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSKUDetailResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSKUDetailResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Looks up the item id that a SKU belongs to. The lookup key comes from the caller's
        /// request, not from anything this method sets.
        /// </summary>
        public QQBuySdk.Response.GetItemIdBySkuIdResponse GetItemIdBySkuId(QQBuySdk.Request.GetItemIdBySkuIdRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetItemIdBySkuIdResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetItemIdBySkuIdResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Lists the pictures attached to a SKU. DeleteSKUPicByIndex below removes one picture by
        /// position.
        /// </summary>
        public QQBuySdk.Response.GetSKUPicListResponse GetSKUPicList(QQBuySdk.Request.GetSKUPicListRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSKUPicListResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSKUPicListResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Removes one SKU picture by position. The position comes from the request, so no range
        /// check happens before the remote call.
        /// </summary>
        public QQBuySdk.Response.DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(QQBuySdk.Request.DeleteSKUPicByIndexRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.DeleteSKUPicByIndexResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.DeleteSKUPicByIndexResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Updates stock for several SKUs in one remote call. One CooperatorId is stamped on the
        /// whole batch, so every entry must belong to the same shop.
        /// </summary>
        public QQBuySdk.Response.BatchModifySKUStockResponse BatchModifySKUStock(QQBuySdk.Request.BatchModifySKUStockRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.BatchModifySKUStockResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.BatchModifySKUStockResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Lists SKUs filtered by a time window taken from the request. Paging or range values are
        /// not checked here.
        /// </summary>
        public QQBuySdk.Response.GetSKUListByTimeResponse GetSKUListByTime(QQBuySdk.Request.GetSKUListByTimeRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSKUListByTimeResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSKUListByTimeResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Fetches picture reference data for SKUs, with the standard validate, stamp and execute
        /// steps.
        /// </summary>
        public QQBuySdk.Response.GetSkuPicReferResponse GetSkuPicRefer(QQBuySdk.Request.GetSkuPicReferRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSkuPicReferResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSkuPicReferResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// Fetches SPU information through the same pass-through steps.
        /// </summary>
        public QQBuySdk.Response.FetchSpuInfoResponse FetchSpuInfo(QQBuySdk.Request.FetchSpuInfoRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.FetchSpuInfoResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.FetchSpuInfoResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Lists the shop's SKUs. Any filter or paging fields are left exactly as the caller set
        /// them.
        /// </summary>
        public QQBuySdk.Response.GetSkuListResponse GetSkuList(QQBuySdk.Request.GetSkuListRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetSkuListResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetSkuListResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Creates a shop category. Unlike the SKU methods, the category requests carry a ShopId as
        /// well.
        /// </summary>
        public QQBuySdk.Response.AddShopCategoryResponse AddShopCategory(QQBuySdk.Request.AddShopCategoryRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.AddShopCategoryResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.AddShopCategoryResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            // ShopId is set to the cooperator id, not to the local shopId parameter. For example,
            // with shopId 12 the value 12 is only the DAO row key, and the request's ShopId
            // repeats the number derived from row 12's Username.
            request.ShopId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Updates a shop category. Like AddShopCategory, it fills both CooperatorId and ShopId
        /// with the derived cooperator id.
        /// </summary>
        public QQBuySdk.Response.UpdateShopCategoryResponse UpdateShopCategory(QQBuySdk.Request.UpdateShopCategoryRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.UpdateShopCategoryResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.UpdateShopCategoryResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            request.ShopId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Deletes a shop category. ShopId again mirrors the cooperator id, so the category is
        /// addressed under the remote shop identity.
        /// </summary>
        public QQBuySdk.Response.DeleteShopCategoryResponse DeleteShopCategory(QQBuySdk.Request.DeleteShopCategoryRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.DeleteShopCategoryResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.DeleteShopCategoryResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            request.ShopId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Checks a shop category through the remote API, stamping ShopId alongside CooperatorId
        /// like the other category calls.
        /// </summary>
        public QQBuySdk.Response.VerifyShopCategoryResponse VerifyShopCategory(QQBuySdk.Request.VerifyShopCategoryRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.VerifyShopCategoryResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.VerifyShopCategoryResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            request.ShopId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// Reads the cooperator's base information. Only CooperatorId is set, so the remote side
        /// learns which cooperator to describe from the id derived from the shop's Username.
        /// </summary>
        public QQBuySdk.Response.GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(QQBuySdk.Request.GetCooperatorBaseInfoRequest request, int shopId)
        {
            //验证参数
            Sys_shop shop = null;
            QQBuySdk.Response.GetCooperatorBaseInfoResponse response = null;
            if (!this.ValidateRequest<QQBuySdk.Response.GetCooperatorBaseInfoResponse>(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQBuyAuthorization.AuthTokenManager.GetAuthToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
    }
}
