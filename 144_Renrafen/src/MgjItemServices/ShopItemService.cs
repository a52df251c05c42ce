/*
 * Each method asks ShopClientFactory for a client for the given shop id and sends the caller's
 * request through it with that client's access token. The typed response comes back unchanged, or
 * null when the factory gives no client. GetItemClassifyList makes two calls: a shop-get request
 * first, whose returned ShopId is written into the caller's classify request before that request
 * is sent. Nothing is kept between calls, and every method builds its own client.
 */
using MgjItemApi;
using ShopSync.Clients;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using ShopSync.Factories;

namespace MgjItemServices
{
    class ShopItemService : IMgjItemService, IServiceBase
    {
        
        /// <summary>
        /// 获取在售商品信息
        /// </summary>
        public MGJSDK.Response.Item.ItemOnsaleGetResponse GetOnsaleItem(
            MGJSDK.Request.Item.ItemOnsaleGetRequest request,int shopId)
        {
            // A null client ends the method with null, so callers get the same null for "no
            // client" as for an empty API reply.
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                // The token is read from the client at call time and passed alongside the request,
                // rather than being set on the request.
                return myClient.Execute<MGJSDK.Response.Item.ItemOnsaleGetResponse>(request, myClient.GetAccessToken());
            }
            return null;
        }
        /// <summary>
        /// 前台类目信息查询
        /// </summary>
        public MGJSDK.Response.Shop.GetItemClassifyListResponse GetItemClassifyList(MGJSDK.Request.Shop.GetItemClassifyListRequest o,int shopId)
        {
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                //versionId为空，则从shop.get中获取版本id
                string versionId = string.Empty;

                // The classify query needs the shop id from the API, so a shop-get call is made
                // first on the same client.
                MGJSDK.Request.Order.ShopGetRequest versionGetRequest = new MGJSDK.Request.Order.ShopGetRequest();
                var versionResponse = myClient.Execute<MGJSDK.Response.Order.ShopGetResponse>(versionGetRequest,myClient.GetAccessToken());
                // Only a present status with an ErrMsg other than "OK" counts as a failure here,
                // so a response whose status is null goes on to the data checks.
                if (versionResponse == null ||
                       (versionResponse.status != null && versionResponse.status.ErrMsg != "OK")
                   )
                {
                    return null;
                }
                if (versionResponse != null
                    && versionResponse.ShopGetResult != null
                    && versionResponse.ShopGetResult.ShopGetData != null)
                {
                    // If any level of the result is null, versionId stays empty and the classify
                    // request is still sent.
                    versionId = versionResponse.ShopGetResult.ShopGetData.ShopId;
                }

                // This overwrites any ShopId the caller already put on the request object, so the
                // caller's object is changed by this call.
                o.ShopId = DataConvert.ToLong(versionId);
                // The same client and token serve both calls.
                return myClient.Execute<MGJSDK.Response.Shop.GetItemClassifyListResponse>(o, myClient.GetAccessToken());
            }
             
            return null;
           
        }
        /// <summary>
        ///图片上传
        /// </summary>
        public MGJSDK.Response.Image.ImageUploadResponse UploadImage(MGJSDK.Request.Image.ImageUploadRequest o,int shopId)
        {
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                return myClient.Execute<MGJSDK.Response.Image.ImageUploadResponse>(o, myClient.GetAccessToken());
            }          
            return null;
        }
        /// <summary>
        /// 商品发布
        /// </summary>
        public MGJSDK.Response.Item.AddItemResponse AddItem(MGJSDK.Request.Item.AddItemRequest o,int shopId)
        {
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                return myClient.Execute<MGJSDK.Response.Item.AddItemResponse>(o, myClient.GetAccessToken());
            }
            return null;
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        public MGJSDK.Response.Item.UpdateItemResponse UpdateItem(MGJSDK.Request.Item.UpdateItemRequest o,int shopId)
        {
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                return myClient.Execute<MGJSDK.Response.Item.UpdateItemResponse>(o, myClient.GetAccessToken());
            }
            return null;
        }
        /// <summary>
        /// 查询商品
        /// </summary>
        public MGJSDK.Response.Order.ItemGetResponse ItemGet(MGJSDK.Request.Order.ItemGetRequest o,int shopId)
        {
                ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                return myClient.Execute<MGJSDK.Response.Order.ItemGetResponse>(o, myClient.GetAccessToken());
            }
            return null;
        }
        /// <summary>
        /// 获取品牌信息
        /// </summary>
        public MGJSDK.Response.Shop.GetXDShopSellerBrandResponse GetXDShopSellerBrand(MGJSDK.Request.Shop.GetXDShopSellerBrandRequest o,int shopId)
        {
            ShopClient myClient = ShopClientFactory.CreateClient(shopId);
            if (myClient != null)
            {
                return myClient.Execute<MGJSDK.Response.Shop.GetXDShopSellerBrandResponse>(o, myClient.GetAccessToken());
            }
            return null;
                     
        }
    }
}
