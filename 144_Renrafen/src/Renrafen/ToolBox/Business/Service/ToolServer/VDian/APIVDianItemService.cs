/*
 * Runs each VDian SDK request this class handles for one shop through the same retry loop. Each
 * public method calls a private overload with needCheckCode false and tryNum 0. The private
 * overload builds a client for the shop, executes the request with that client's auth code, and
 * asks CheckIsExceed whether the reply carries the request-frequency-limit message. If it does,
 * the overload calls itself with needCheckCode true, which refreshes the shop's auth code under
 * the shared _object lock before a new client is built, so a request is sent at most three times.
 * A shopId of 0 or below yields no client and a null result, and every other reply, errors
 * included, goes back to the caller unchanged.
 */
using System;
using System.Linq;
using Renrafen.CommonUtil;

using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.IService.ToolServer.VDian;
using VdianSdk;
using VdianSdk.Request.Product;
using VdianSdk.Response.Product;
using VdianSdk.Request.Category;
using VdianSdk.Response.Category;
using VdianSdk.Request.Image;
using VdianSdk.Response.Image;
using VdianSdk.Request.Sku;
using VdianSdk.Response.Sku;
using VdianSdk.Request.WDServer;
using VdianSdk.Response.WDServer;

using Renrafen.ToolBox.Business.Service.ToolServer.VDian;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.VDian
{
    /// <summary>
    /// 微店接口辅助方法
    /// </summary>
    class APIVDianItemService : IAPIVDianItemService
	{
        /// <summary>
        /// Static, so one lock object is shared by every instance and every method here, and only
        /// one auth-code refresh runs at a time across threads. Only the refresh is inside the
        /// lock; the request itself is sent outside it.
        /// </summary>
        private static object _object = new object();
        /// <summary>
        /// 微店宝贝上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <returns></returns>
        private VWareAddResponse UploadAddItem(VWareAddRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // needCheckCode is false on the first call from the public overload and true only on
            // retries, so the auth code is refreshed only after a rate-limit reply.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            // A new client is built on every attempt, and GetVDianClient reads the shop's auth
            // code while building it. On a retry the refresh above has therefore run before that
            // code is read. For a shopId of 0 or below it returns null.
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // The same request object is sent again unchanged on each retry.
                VWareAddResponse responsResult = client.Execute(request, client.defaultAuthcode);
                // Only the rate-limit message counts as a reason to retry; any other error, or a
                // null response, goes straight to the else branch and is returned.
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    // Trace: the first attempt runs with tryNum 0. A rate-limit reply makes it 1
                    // and retries, a second makes it 2 and retries, and a third makes it 3 and
                    // stops, so Execute runs at most three times.
                    if (tryNum < 3)
                    {
                        return UploadAddItem(request, shopId, true, tryNum); 
                    }
                    else
                    {
                        // After the third rate-limited reply, that reply itself is returned rather
                        // than null, so callers have to inspect its status.
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                // No client means shopId was not positive; nothing is sent and the caller receives
                // null.
                return null;
            }
        }

        /// <summary>
        /// 微店宝贝上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VWareAddResponse UploadAddItem(VWareAddRequest request, int shopId)
        {
            // Starts the loop with no refresh and no attempts counted.
            return UploadAddItem(request, shopId, false, 0);
        }

        #region 资源下载

        /// <summary>
        /// 微店宝贝资源下载
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <returns></returns>
        private VGetProductItemResponse GetProductItem(VGetProductItemRequest request, int shopId, bool needCheckCode,int tryNum)
        {
            // Same refresh-then-retry pattern as UploadAddItem, so concurrent retries for any shop
            // wait on the one _object lock while refreshing.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                VGetProductItemResponse response = null;
                // The auth code passed is the client's defaultAuthcode, fixed when the factory
                // built this client.
                response = client.Execute(request,client.defaultAuthcode);
                // A null response makes CheckIsExceed return false, and the null is returned as it
                // is.
                if (CheckIsExceed(response))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // Recursion depth is bounded because tryNum reaches 3 at most.
                        return GetProductItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return response;
                    }
                }
                else
                {
                    return response;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 微店宝贝资源下载
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VGetProductItemResponse GetProductItem(VGetProductItemRequest request, int shopId)
        {
            // Public entry point; callers never choose the retry state themselves.
            return GetProductItem(request, shopId, false,0);
        }


        /// <summary>
        /// 获取自定义类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private VGetCategorysResponse GetCatagorys(VGetCategorysRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            // Uses the general API client; only AddUploadImage uses the upload client instead.
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                VGetCategorysResponse response = null;
                response = client.Execute(request, client.defaultAuthcode);
                // Category lookups are retried the same way as writes; a rate-limited read is sent
                // again up to the three-attempt limit.
                if (CheckIsExceed(response))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        return GetCatagorys(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return response;
                    }
                }
                else
                {
                    return response;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取自定义类目
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VGetCategorysResponse GetCatagorys(VGetCategorysRequest request, int shopId)
        {
            // A null return means the shopId was not positive.
            return GetCatagorys(request, shopId,false,0);
        }

        /// <summary>
        /// 微店宝贝图片上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <returns></returns>
        private VImageAddResponse UploadAddImage(VImageAddRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // The refresh runs only on retries, and only while holding _object.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // The image request goes to the general API address, not the media upload address
                // that AddUploadImage uses.
                VImageAddResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // The retry re-enters with needCheckCode true, so the auth code is
                        // refreshed before the next client is built.
                        return UploadAddImage(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                // Null only when no client could be built for the shopId.
                return null;
            }
        }

        /// <summary>
        /// 微店宝贝图片上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VImageAddResponse UploadAddImage(VImageAddRequest request, int shopId)
        {
            return UploadAddImage(request, shopId, false, 0);
        }

        /// <summary>
        /// 微店宝贝规格上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <returns></returns>
        private VSkuAddResponse UploadAddSku(VSkuAddRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // SKU uploads follow the same three-attempt pattern; nothing here checks the request
            // before it is sent.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // Any error other than the rate-limit message comes back in this response for the
                // caller to handle.
                VSkuAddResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // Each retry builds a fresh client from the refreshed auth code.
                        return UploadAddSku(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 微店宝贝规格上传
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VSkuAddResponse UploadAddSku(VSkuAddRequest request, int shopId)
        {
            return UploadAddSku(request, shopId, false, 0);
        }

        /// <summary>
        /// 添加上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private VImageUploadResponse AddUploadImage(VImageUploadRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            // Unlike every other method here, this one builds its client with
            // GetVDianUploadClient, which targets the media upload address instead of the general
            // API address.
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianUploadClient(shopId);
            if (client != null)
            {
                // The refresh and retry rules are the same as in the other methods; only the
                // target address and the logging below differ.
                VImageUploadResponse responsResult = client.Execute(request, client.defaultAuthcode);

                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        return AddUploadImage(request, shopId, true, tryNum);
                    }
                    else
                    {
                        // When retries run out, the last reply carries the rate-limit message, so
                        // that is the message written to the log here.
                        if (responsResult != null && responsResult.status != null && !string.IsNullOrEmpty(responsResult.status.ErrMsg))
                        {
                            Log.WriteLog(responsResult.status.ErrMsg);
                        }

                        return responsResult;
                    }
                }
                else
                {
                    // Any non-empty ErrMsg on a reply that was not rate-limited is logged too; the
                    // response is still returned unchanged.
                    if (responsResult != null && responsResult.status != null && !string.IsNullOrEmpty(responsResult.status.ErrMsg))
                    {
                        Log.WriteLog(responsResult.status.ErrMsg);
                    }

                    return responsResult;
                }
            }
            else
            {
                // No client is built for a shopId of 0 or below, so nothing is logged and null is
                // returned.
                return null;
            }
        }

        /// <summary>
        /// 增加上传图片
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VImageUploadResponse AddUploadImage(VImageUploadRequest request, int shopId)
        {
            return AddUploadImage(request, shopId, false, 0);
        }

        /// <summary>
        /// 获取微店所有宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private VGetProductItemListResponse GetProductAllItem(VGetProductItemListRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // Same refresh-on-retry step as the other methods, serialized through _object.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                VGetProductItemListResponse response = null;
                // Returns one page or list reply as the SDK gives it; this method does not loop
                // over pages.
                response = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(response))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // Retries with the same request, so the same query parameters are sent
                        // again.
                        return GetProductAllItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return response;
                    }
                }
                else
                {
                    return response;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取微店所有宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VGetProductItemListResponse GetProductAllItem(VGetProductItemListRequest request, int shopId)
        {
            // Starts with tryNum 0 and no refresh.
            return GetProductAllItem(request, shopId, false, 0);
        }

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private VUpdateProductItemResponse UpdateProductItem(VUpdateProductItemRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // The top-of-call refresh under _object runs only when this call is itself a retry.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // The update request is sent with the auth code the client was built with.
                VUpdateProductItemResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // This method also refreshes here, outside the lock, before recursing with
                        // needCheckCode true. Each retry of an update therefore refreshes the auth
                        // code twice: once here, and once under _object at the top of the next
                        // call.
                        VDTokenGetter.GetChangeAuthcode(shopId);
                        return UpdateProductItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        // The third rate-limited reply is returned as the result.
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 更新宝贝
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public VUpdateProductItemResponse UpdateProductItem(VUpdateProductItemRequest request, int shopId)
        {
            // Public entry point with no refresh and zero attempts counted.
            return UpdateProductItem(request, shopId, false, 0);
        }

        /// <summary>
        /// 检查接口请求频次是否已超限
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public bool CheckIsExceed(VResponse response)
        {
            // Returns true only when the response, its status and a non-empty ErrMsg are all
            // present and ErrMsg contains the rate-limit phrase. The match is a substring test, so
            // a message with other text around the phrase still counts.
            if (response != null && response.status != null && !string.IsNullOrEmpty(response.status.ErrMsg) && response.status.ErrMsg.Contains("用户请求频次超过上限"))
            {
                return true;
            }
            else
            {
                // Null responses, missing status, empty messages and every other error text all
                // give false, so none of them trigger a retry.
                return false;
            }
        }

        /// <summary>
        /// 微店上传宝贝新接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private VWareNewAddResponse UploadNewAddItem(VWareNewAddRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // Uses the same refresh-then-retry flow as UploadAddItem, with the newer add-item
            // request and response types.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                
                // Sent through the general API client with the auth code captured when the client
                // was built.
                VWareNewAddResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // Retries at most twice, for three sends in total.
                        return UploadNewAddItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 微店上传宝贝新接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VWareNewAddResponse UploadNewAddItem(VWareNewAddRequest request, int shopId)
        {
            return UploadNewAddItem(request, shopId, false, 0);
        }

        /// <summary>
        /// 更新宝贝(修改宝贝新接口)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private VUpdateNewProductItemResponse UpdateNewProductItem(VUpdateNewProductItemRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // The refresh runs only on retries and is serialized with every other method's refresh
            // through _object.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // The newer update request does not refresh outside the lock before retrying,
                // unlike UpdateProductItem.
                VUpdateNewProductItemResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // tryNum was already incremented above, so the limit check in the next
                        // call starts from the new count.
                        return UpdateNewProductItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 更新宝贝(修改宝贝新接口)
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VUpdateNewProductItemResponse UpdateNewProductItem(VUpdateNewProductItemRequest request, int shopId)
        {
            return UpdateNewProductItem(request, shopId, false, 0);
        }

        /// <summary>
        /// 添加商品规格属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private VSkuAttrAddResponse AddSkuAttr(VSkuAttrAddRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // SKU attribute requests follow the same pattern; the refresh happens only after a
            // rate-limit reply.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                // A non-rate-limit error is returned to the caller without retrying.
                VSkuAttrAddResponse responsResult = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(responsResult))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        return AddSkuAttr(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return responsResult;
                    }
                }
                else
                {
                    return responsResult;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 添加商品规格属性
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public VSkuAttrAddResponse AddSkuAttr(VSkuAttrAddRequest request, int shopId)
        {
            // Public entry point with needCheckCode false and tryNum 0.
            return AddSkuAttr(request, shopId, false, 0);
        }

        /// <summary>
        /// 获取用户代购的信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="needCheckCode"></param>
        /// <param name="tryNum"></param>
        /// <returns></returns>
        private WUserDingGouInfoGetResponse GetUserDGInfoItem(WUserDingGouInfoGetRequest request, int shopId, bool needCheckCode, int tryNum)
        {
            // Same refresh-on-retry step, under the shared lock.
            if (needCheckCode)
            {
                lock (_object)
                {
                    VDTokenGetter.GetChangeAuthcode(shopId);
                }
            }
            DefaultVDianClientExtend client = DefaultVDianClientExtendFactory.GetVDianClient(shopId);
            if (client != null)
            {
                WUserDingGouInfoGetResponse response = null;
                // The reply is returned as the SDK gives it unless it carries the rate-limit
                // message.
                response = client.Execute(request, client.defaultAuthcode);
                if (CheckIsExceed(response))
                {
                    tryNum++;
                    if (tryNum < 3)
                    {
                        // Retries at most twice more with the same request.
                        return GetUserDGInfoItem(request, shopId, true, tryNum);
                    }
                    else
                    {
                        return response;
                    }
                }
                else
                {
                    return response;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取用户代购的信息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public WUserDingGouInfoGetResponse GetUserDGInfoItem(WUserDingGouInfoGetRequest request, int shopId)
        {
            // Returns null only when no client could be built for the shopId.
            return GetUserDGInfoItem(request, shopId, false, 0);
        }

        #endregion
    }
}
