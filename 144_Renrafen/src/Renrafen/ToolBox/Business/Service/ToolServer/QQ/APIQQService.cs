/*
 * Forwards calls to a remote open API on behalf of one merchant account. Each public method first
 * runs the shared CheckRequest gate, which either fills a typed error response or yields a shop
 * record. On success it turns the shop's Username into a numeric cooperator ID, gets an access
 * token for that shop, writes the ID into the request, and returns the typed response from the
 * shared OAuth client unchanged. The shop record is read through the injected data-access object,
 * which only the constructor assigns; the token and client come from static helpers.
 */
using System;
using Renrafen.ToolBox.Business.IService.ToolServer.QQ;
using Renrafen.ToolBox.IDao.ToolServer;
using QQBuySdk.Request;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using QQBuySdk.Response;

namespace Renrafen.ToolBox.Business.Service.ToolServer.QQ
{
    /// <summary>
    /// Has no access modifier, so the class is internal to its assembly. Every public method has
    /// the same shape: an SDK request plus a shop ID in, and that request's paired response type
    /// out.
    /// </summary>
    class APIQQService : IAPIQQService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Supplies shop records to CheckRequest. Only the constructor assigns it, so a null passed
        /// there surfaces as an exception at the first lookup with a positive shop ID.
        /// </summary>
        private IShopDataDao _shopDataDao = null;

        /// <summary>
        /// Stores the data-access dependency without validating it; a null argument is accepted
        /// here and fails only later, inside CheckRequest.
        /// </summary>
        public APIQQService(IShopDataDao shopDataDao)
        {
            this._shopDataDao = shopDataDao;
        }

        /// <summary>
        /// The shared gate for every public method. It returns false with response set to a new T
        /// carrying an error code and message, or true with shop set and response left null. T is
        /// inferred from the request and the caller's out variable. The constraint lacks new(), so
        /// Activator.CreateInstance&lt;T&gt; needs a public parameterless constructor on T at run
        /// time and throws without one.
        /// </summary>
        private bool CheckRequest<T>(QQBuySdk.Request.QQBuyRequest<T> request, int shopId, out T response, out Sys_shop shop) where T : QQBuySdk.QQBuyResponse
        {
            // Both out parameters must be assigned on every path. These defaults are what the
            // success paths leave in response.
            response = null;
            shop = null;

            // A null request is rejected before the shop ID is examined, so even a valid shop ID
            // yields code "002" here. The message says the request cannot be empty.
            if (request == null)
            {
                // Only the error paths create a response object. On success, the caller gets its
                // response from the API client instead.
                response = Activator.CreateInstance<T>();
                response.ErrorCode = "002";
                response.ErrorMessage = "请求不能为空";
                return false;
            } 
            
            // Zero or negative IDs skip the database entirely. The method reports success with a
            // freshly constructed Sys_shop, and callers then read Username and fetch a token from
            // that blank record. For example, shopId 0 and shopId -5 both take this branch.
            if (shopId <= 0)
            {
                shop = new Sys_shop();
                return true;
            }


            // Reached only for shopId of 1 or more. The DAO result decides between the "001" error
            // and success.
            shop = _shopDataDao.GetShopById(shopId);
            if (shop == null)
            {
                // Built the same way as the null-request error, but with code "001" and a message
                // saying the shop does not exist.
                response = Activator.CreateInstance<T>();
                response.ErrorCode = "001";
                response.ErrorMessage = "QQ网购店不存在";
                return false;
            }


            // At this point shop is the stored record and response is still null. Callers then
            // overwrite response with the API result.
            return true;
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetStoreListResponse GetStoreList(GetStoreListRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetStoreListResponse response = null;
            // CheckRequest must run first: on false, shop may be null and response already holds
            // the error, so the method returns it without calling the API. T is inferred here as
            // GetStoreListResponse.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            // The shop's Username is treated as the numeric cooperator ID. How a non-numeric name
            // converts is decided by DataConvert.
            long cooperatorId = DataConvert.ToLong(shop.Username);
            // The token is derived from the whole shop record, not just the ID. The blank shop
            // produced for a non-positive shopId therefore also reaches this helper.
            string token = QQTokenGetter.GetQQToken(shop);
            // The ID is written into the request and also passed separately to Execute. The
            // request is changed in place, so the caller's object still carries this ID after the
            // call.
            request.CooperatorId = cooperatorId;
            // The client is obtained from a static holder on each call. The SDK response is
            // returned as is, without inspecting its error fields. There is no try/catch, so
            // exceptions from the DAO, token helper, conversion or client propagate to the caller.
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 获取全部资质网址
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetAllPrecedenceResponse GetAllPrecedence(GetAllPrecedenceRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetAllPrecedenceResponse response = null;
            // Same sequence as GetStoreList: gate, then cooperator ID from Username, then token,
            // then stamp the request, then execute. A failed check returns a
            // GetAllPrecedenceResponse holding the local error.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 创建一个SKU
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public AddSKUResponse AddSKU(AddSKURequest request, int shopId)
        {
            Sys_shop shop = null;
            AddSKUResponse response = null;
            // Local failures come back as an AddSKUResponse, so callers check ErrorCode on one
            // type whether the failure came from the gate or not.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            // Any CooperatorId the caller already set is replaced by the value derived from the
            // shop, so the shop record, not the request, selects the account.
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public ModifySKUResponse ModifySKU(ModifySKURequest request, int shopId)
        {
            Sys_shop shop = null;
            ModifySKUResponse response = null;
            // A positive shop ID with no matching record returns code "001" here without Execute
            // ever being called.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            // Only CooperatorId is overwritten; every other field of the modification request is
            // passed through exactly as the caller built it.
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 设置SKU的详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public AddSKUDetailResponse AddSKUDetail(AddSKUDetailRequest request, int shopId)
        {
            Sys_shop shop = null;
            AddSKUDetailResponse response = null;
            // Same steps as AddSKU. The detail request is mutated before sending, so reusing the
            // same request object for another shop gets a fresh ID stamped each time.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 添加SKU的图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public AddSKUPicResponse AddSKUPic(AddSKUPicRequest request, int shopId)
        {
            Sys_shop shop = null;
            AddSKUPicResponse response = null;
            // A null picture request returns code "002" before the shop lookup, regardless of
            // which shopId is passed.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据SKU ID 修改SKU的库存
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public ModifySKUStockResponse ModifySKUStock(ModifySKUStockRequest request, int shopId)
        {
            Sys_shop shop = null;
            ModifySKUStockResponse response = null;
            // For a non-positive shopId the check still succeeds, so this stock call goes out with
            // whatever ID and token the blank shop yields.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据skuId获取商品的具体信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSKUInfoResponse GetSKUInfo(GetSKUInfoRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSKUInfoResponse response = null;
            // Read calls follow the identical write-style path: the request is mutated with the
            // cooperator ID before Execute, even though nothing is changed remotely by this class.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据skuId获取SKU的详情
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSKUDetailResponse GetSKUDetail(GetSKUDetailRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSKUDetailResponse response = null;
            // Same gate-then-execute order. Swapping the CheckRequest call and the Username read
            // would dereference a null shop whenever the DAO finds nothing.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据skuId获取ItemId
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetItemIdBySkuIdResponse GetItemIdBySkuId(GetItemIdBySkuIdRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetItemIdBySkuIdResponse response = null;
            // Returns the client's GetItemIdBySkuIdResponse directly; no mapping or caching of the
            // item ID happens in this class.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据skuId查询SKU的图片列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSKUPicListResponse GetSKUPicList(GetSKUPicListRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSKUPicListResponse response = null;
            // Follows the shared pattern; the list in the response comes straight from the client.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据skuId及图片序号删除图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public DeleteSKUPicByIndexResponse DeleteSKUPicByIndex(DeleteSKUPicByIndexRequest request, int shopId)
        {
            Sys_shop shop = null;
            DeleteSKUPicByIndexResponse response = null;
            // Deletion goes through the same gate. The only local checks are a non-null request
            // and an existing shop; the picture index is not validated here.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 批量修改SKU的库存
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public BatchModifySKUStockResponse BatchModifySKUStock(BatchModifySKUStockRequest request, int shopId)
        {
            Sys_shop shop = null;
            BatchModifySKUStockResponse response = null;
            // The batch request is sent in one Execute call. This class does not split it or check
            // how many items it holds.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 根据时间获取SKU的列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSKUListByTimeResponse GetSKUListByTime(GetSKUListByTimeRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSKUListByTimeResponse response = null;
            // Any time range on the request is passed through untouched; only CooperatorId is set
            // locally.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 批量获取sku图片引用列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSkuPicReferResponse GetSkuPicRefer(GetSkuPicReferRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSkuPicReferResponse response = null;
            // Same flow as the other picture queries; local errors use this method's response
            // type.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }

        /// <summary>
        /// 爬取第三方平台链接商品的图片、标题等SPU类别信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public FetchSpuInfoResponse FetchSpuInfo(FetchSpuInfoRequest request, int shopId)
        {
            Sys_shop shop = null;
            FetchSpuInfoResponse response = null;
            // Uses the shop's token and cooperator ID like every other call here. The link to
            // fetch travels inside the request unchanged.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 获取SKU列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetSkuListResponse GetSkuList(GetSkuListRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetSkuListResponse response = null;
            // Same pattern as GetSKUListByTime. The two differ only in their SDK request and
            // response types.
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 创建店铺商品目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public AddShopCategoryResponse AddShopCategory(AddShopCategoryRequest request, int shopId)
        {
            Sys_shop shop = null;
            AddShopCategoryResponse response = null;
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            // Category requests also carry a ShopId, set to the same cooperator ID rather than the
            // shopId parameter, so the local database ID is never sent. For example, shopId 7
            // whose Username converts to 12345 sends 12345 in both fields.
            request.ShopId = cooperatorId;

            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 修改店铺商品目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public UpdateShopCategoryResponse UpdateShopCategory(UpdateShopCategoryRequest request, int shopId)
        {
            Sys_shop shop = null;
            UpdateShopCategoryResponse response = null;
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            // As in AddShopCategory, both CooperatorId and ShopId receive the cooperator ID before
            // Execute.
            request.ShopId = cooperatorId;

            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 删除店铺商品目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public DeleteShopCategoryResponse DeleteShopCategory(DeleteShopCategoryRequest request, int shopId)
        {
            Sys_shop shop = null;
            DeleteShopCategoryResponse response = null;
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            // Both ID fields are stamped here too. Any ShopId the caller set is replaced.
            request.ShopId = cooperatorId;

            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 验证店铺商品目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public VerifyShopCategoryResponse VerifyShopCategory(VerifyShopCategoryRequest request, int shopId)
        {
            Sys_shop shop = null;
            VerifyShopCategoryResponse response = null;
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            request.CooperatorId = cooperatorId;
            // Same double stamping as the other category calls; the result is returned without
            // local interpretation.
            request.ShopId = cooperatorId;

            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
        /// <summary>
        /// 获取商家基本信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId">结算者ID</param>
        /// <returns></returns>
        public GetCooperatorBaseInfoResponse GetCooperatorBaseInfo(GetCooperatorBaseInfoRequest request, int shopId)
        {
            Sys_shop shop = null;
            GetCooperatorBaseInfoResponse response = null;
            if (!CheckRequest(request, shopId, out response, out shop))
            {
                return response;
            }
            long cooperatorId = DataConvert.ToLong(shop.Username);
            string token = QQTokenGetter.GetQQToken(shop);
            // Unlike the category methods, only CooperatorId is set here; no ShopId is written to
            // this request.
            request.CooperatorId = cooperatorId;

            response = App.OpenApi.OpenApiClientHolder.GetOpenApiOauth().Execute(request, cooperatorId, token);
            return response;
        }
    }
}
