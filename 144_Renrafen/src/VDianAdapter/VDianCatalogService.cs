/*
 * Wraps VDian SDK product, category, image and SKU calls for one shop, identified by `aa`, behind
 * methods that pass each request to a shared retry path. That path builds a client through
 * ShopClientFactory and runs the request with the client's auth code. It then asks
 * TryRotateAuthcode whether the reply's ErrMsg contains "32447". If it does, the stored key order
 * is advanced and the endpoint switched. VDTokenGetter.GetChangeAuthcode is then called under a
 * static lock and the request is repeated, up to three attempts in all. A null client yields null,
 * and image uploads use the alternate client and log error text.
 */
using App.ClientFactories;
using App.Endpoints;
using Renrafen.ToolBox.Business.Service.ToolServer.VDian;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Linq;
using VDianApiServices;
using VdianSdk.Response.Product;
using VdianSdk.Request.Product;
using VdianSdk.Request.Category;
using VdianSdk.Response.Category;
using VdianSdk.Response.Image;
using VdianSdk.Request.Image;
using VdianSdk.Request.Sku;
using VdianSdk.Response.Sku;
using VdianSdk;

namespace VDianAdapter
{
    internal class VDianCatalogService : IVdianProductService, IServiceBase
    {
        /// <summary>
        /// Static, so every instance and thread shares this lock and calls to
        /// VDTokenGetter.GetChangeAuthcode through ChangeAuthcode run one at a time.
        /// </summary>
        private static object authcodeLock = new object();

        /// <summary>
        /// 上传发布商品
        /// </summary>
        public VWareAddResponse UploadAddItem(VWareAddRequest o, int aa)
        {
            // Send starts with changeAuthcode false and retryCount 0, so the first attempt uses
            // whatever auth code the client already has.
            VWareAddResponse response = Send<VWareAddRequest, VWareAddResponse>(o, aa);
            return response;
        }
        /// <summary>
        /// 获取商品详情
        /// </summary>
        public VGetProductItemResponse GetProductItem(VGetProductItemRequest o, int aa)
        {
            VGetProductItemResponse response = Send<VGetProductItemRequest, VGetProductItemResponse>(o, aa);
           
            return response;
        }
        /// <summary>
        /// 获取店铺类目
        /// </summary>
        public VGetCategorysResponse GetCatagorys(VGetCategorysRequest o, int aa)
        {
            VGetCategorysResponse response = Send<VGetCategorysRequest, VGetCategorysResponse>(o, aa);
              return response;
        }
        /// <summary>
        /// 发布上架商品的主图
        /// </summary>
        public VImageAddResponse UploadAddImage(VImageAddRequest o, int aa)
        {
            VImageAddResponse response = Send<VImageAddRequest, VImageAddResponse>(o, aa);
            return response;
        }
        /// <summary>
        /// 发布上架商品的SKU
        /// </summary>
        public VSkuAddResponse UploadAddSku(VSkuAddRequest o, int aa)
        {
            VSkuAddResponse response = Send<VSkuAddRequest, VSkuAddResponse>(o, aa);
          
            return response;
        }
        /// <summary>
        /// 上传商品sku图片
        /// </summary>
        public VImageUploadResponse AddUploadImage(VImageUploadRequest o, int aa)
        {
            // Starts at attempt 0 without changing the auth code, like the Send-based methods.
            return SendUploadImage(o, aa, false, 0);
        }

        /// <summary>
        /// Follows the same retry rule as Send, but builds its client with CreateAlternateClient
        /// and writes any ErrMsg to the log before returning.
        /// </summary>
        private VImageUploadResponse SendUploadImage(VImageUploadRequest o, int aa, bool changeAuthcode, int retryCount)
        {
            if (changeAuthcode)
            {
                ChangeAuthcode(aa);
            }
            var client = ShopClientFactory.CreateAlternateClient(aa);
            if (client != null)
            {
              VImageUploadResponse response  =  client.Execute<VImageUploadResponse>(o, client.GetAuthCode());
                // Rotation has already changed the key order and endpoint by the time this is
                // true, so the retry below runs against the new settings.
                if (TryRotateAuthcode(response))
                {
                    retryCount++;
                    // retryCount goes 1, 2, 3 after the first, second and third failures, so at
                    // most three requests are sent before the last failing reply is returned.
                    if (retryCount < 3)
                    {
                        return SendUploadImage(o, aa, true, retryCount);
                    }

                     // Reached only after the third "32447" failure; the reply is logged and
                     // returned to the caller rather than thrown.
                     if (response != null && response.status != null 
                         && !string.IsNullOrEmpty(response.status.ErrMsg))
                     {
                         Renrafen.CommonUtil.Log.WriteLog(response.status.ErrMsg);
                     }
                    return response;
                }
                else
                {
                    // Replies that did not trigger rotation are logged too when they carry an
                    // error message, including a null reply, which is returned as null.
                    if (response != null && response.status != null
                                           && !string.IsNullOrEmpty(response.status.ErrMsg))
                    {
                        Renrafen.CommonUtil.Log.WriteLog(response.status.ErrMsg);
                    }
                    return response;

                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获取商品列表
        /// </summary>
        public VGetProductItemListResponse GetProductAllItem(VGetProductItemListRequest o, int aa)
        {
            var response = Send<VGetProductItemListRequest, VGetProductItemListResponse>(o, aa);
            return response;
        }
        /// <summary>
        /// 商品编辑接口
        /// </summary>
        public VUpdateProductItemResponse UpdateProductItem(VUpdateProductItemRequest o, int aa)
        {
            var response = SendUpdateProductItem(o, aa, false, 0);
           return response;
        }

        /// <summary>
        /// Update path with the same three-attempt limit as Send, using the regular client.
        /// </summary>
        private VUpdateProductItemResponse SendUpdateProductItem(VUpdateProductItemRequest o, int aa, bool changeAuthcode, int retryCount)
        {
            if (changeAuthcode)
            {
                ChangeAuthcode(aa);
            }
            var client = ShopClientFactory.CreateClient(aa);
            if (client == null)
            {
                return null;
            }
            VUpdateProductItemResponse response = client.Execute<VUpdateProductItemResponse>(o, client.GetAuthCode());
            if (TryRotateAuthcode(response))
            {
                retryCount++;
                if (retryCount < 3)
                {
                    // GetChangeAuthcode is called here directly and then again through
                    // ChangeAuthcode when the recursive call starts with changeAuthcode true.
                    VDTokenGetter.GetChangeAuthcode(aa);
                    return SendUpdateProductItem(o, aa, true, retryCount);
                }
            }
            return response;
        }

        /// <summary>
        /// The constraints tie each request to its response type and ensure the reply is a
        /// VResponse, so TryRotateAuthcode can inspect its status.
        /// </summary>
        private TResponse Send<TRequest, TResponse>(TRequest o, int aa, bool changeAuthcode = false, int retryCount = 0)
            where TRequest : IRequest<TResponse>
            where TResponse : VResponse
        {
            if (changeAuthcode)
            {
                // On a retry, the auth code change happens before a fresh client is created, so
                // the new client reads the updated code through GetAuthCode.
                ChangeAuthcode(aa);
            }
            var client = ShopClientFactory.CreateClient(aa);
            if (client == null)
            {
                return null;
            }
            // A null reply passes through TryRotateAuthcode as false and is returned unchanged.
            TResponse response = client.Execute<TResponse>(o, client.GetAuthCode());
            if (TryRotateAuthcode(response))
            {
                retryCount++;
                if (retryCount < 3)
                {
                    return Send<TRequest, TResponse>(o, aa, true, retryCount);
                }
            }
            return response;
        }

        /// <summary>
        /// Every retry path that passes changeAuthcode true goes through here, so GetChangeAuthcode
        /// calls made from it never overlap.
        /// </summary>
        private static void ChangeAuthcode(int aa)
        {
            lock (authcodeLock)
            {
                VDTokenGetter.GetChangeAuthcode(aa);
            }
        }

        /// <summary>
        /// 微店接口返回授权失效时，轮换授权码顺序
        /// </summary>
        public bool TryRotateAuthcode(VResponse o)
        {
            // Plain substring match on the error text; a null reply, a null status or a null
            // ErrMsg all return false, with no rotation.
            if (o != null && o.status != null && o.status.ErrMsg != null && o.status.ErrMsg.Contains("32447"))
            {
                // Reads the persisted key order, defaulting to "V2" when none has been stored.
                string keyOrder = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("VDianAutoConfig", "VDianAutoCodeOrder", "KEYORDER", "V2");
                // The order moves V2 to V4, V4 to V2-1, then V2-1 back to V4, so after the first
                // rotation it alternates between V4 and V2-1; any other stored value stays as it
                // is.
                if (keyOrder == "V2")
                {
                    keyOrder = "V4";
                }
                else if (keyOrder == "V4")
                {
                    keyOrder = "V2-1";
                }
                else if (keyOrder == "V2-1")
                {
                    keyOrder = "V4";
                }
                // The endpoint is switched before the new order is saved, and the method returns
                // true even when the value did not change.
                EndpointSelector.SelectEndpoint(Renrafen.CommonUtil.DataConvert.ToInt(keyOrder));
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("VDianAutoConfig", "VDianAutoCodeOrder", "KEYORDER", keyOrder);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 发布新版商品
        /// </summary>
        public VWareNewAddResponse UploadNewAddItem(VWareNewAddRequest o, int aa)
        {
            // The remaining public methods are thin wrappers over Send and share its null-client
            // and three-attempt behaviour.
            VWareNewAddResponse response = Send<VWareNewAddRequest, VWareNewAddResponse>(o, aa);
            return response;
        }
        /// <summary>
        /// 更新新版商品
        /// </summary>
        public VUpdateNewProductItemResponse UpdateNewProductItem(VUpdateNewProductItemRequest o, int aa)
        {
            VUpdateNewProductItemResponse response = Send<VUpdateNewProductItemRequest, VUpdateNewProductItemResponse>(o, aa);
           return response;
        }
        /// <summary>
        /// 添加sku属性
        /// </summary>
        public VSkuAttrAddResponse AddSkuAttr(VSkuAttrAddRequest o, int aa)
        {
            VSkuAttrAddResponse response = Send<VSkuAttrAddRequest, VSkuAttrAddResponse>(o, aa);
          
            return response;
        }
        /// <summary>
        /// 获取sku属性
        /// </summary>
        public VSkuAttrGetResponse GetSkuAttr(VSkuAttrGetRequest o, int aa)
        {
            VSkuAttrGetResponse response = Send<VSkuAttrGetRequest, VSkuAttrGetResponse>(o, aa);
         
            return response;
        }
        /// <summary>
        /// 隐藏sku属性
        /// </summary>
        public VSkuAttrHideResponse HideSkuAttr(VSkuAttrHideRequest o, int aa)
        {
            VSkuAttrHideResponse response = Send<VSkuAttrHideRequest, VSkuAttrHideResponse>(o, aa);
         
            return response;
        }
    }
}
