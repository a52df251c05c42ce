/*
 * Exposes item, shop-classification, image and brand calls for one shop. Each method asks
 * ApiClientFactory for a client built from the shop ID and returns null when no client comes back.
 * Otherwise it sends the caller's request through client.Execute, paired with a fresh
 * client.GetAuthCode() value. GetItemClassifyList is the only method that makes two calls: it
 * first fetches the shop record to learn the remote shop ID, stores that ID on the request, and
 * then sends the classification request. No response is checked or altered except that shop
 * lookup.
 */
using MGJSDK.Request;
using MGJSDK.Response;
using MGJSDK.Request.Item;
using MGJSDK.Response.Item;
using MGJSDK.Request.Shop;
using MGJSDK.Response.Shop;
using MGJSDK.Request.Image;
using MGJSDK.Response.Image;
using MGJSDK.Request.Refund;
using MGJSDK.Response.Refund;
using MGJSDK.Request.SKU;
using MGJSDK.Response.SKU;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using MGJSDK.Request.Order;
using MGJSDK.Response.Order;
using MGJSDK;

namespace App.ItemApi
{
    //服务实现；

    //服务实现；
    internal class MgItemService : Services.MGJ.IMGJService, Renrafen.ToolBox.Common.IServiceBase
    {

        #region  -- 方法列表部分  --

        #region  -- 1、接口:list：  item.onsale.get--

        /// <summary>
        /// 获取已上架的商品列表；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public ItemOnsaleGetResponse GetOnsaleItem(ItemOnsaleGetRequest request, int shopID)
        {
            // CreateClient is called on every invocation; a null result ends the method with null
            // without sending anything.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                // The response is returned exactly as Execute produces it, with no status check
                // here.
                return client.Execute<ItemOnsaleGetResponse>(request, client.GetAuthCode());
            }
            return null;

        }

        #endregion

        #region  --item.shop.item.classify.get--

        /// <summary>
        /// 获取店铺分类；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public GetItemClassifyListResponse GetItemClassifyList(GetItemClassifyListRequest request, int shopID)
        {
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                #region -- 获取shopid --
                string strShopID = string.Empty;
                // A parameterless shop lookup, sent with the same client, supplies the shop ID
                // that the classification request needs.
                MGJSDK.Request.Order.ShopGetRequest req = new MGJSDK.Request.Order.ShopGetRequest();


                MGJSDK.Response.Order.ShopGetResponse rep = client.Execute<MGJSDK.Response.Order.ShopGetResponse>(req, client.GetAuthCode());

                // Stops with null when the lookup returns nothing or reports an ErrMsg other than
                // "success"; a response whose status is null is let through.
                if (rep == null || (rep.status != null && rep.status.ErrMsg != "success"))
                {
                    return null;
                }

                // If any link of the result chain is missing, strShopID stays empty and is still
                // converted below.
                if(rep != null && rep.ShopGetResult != null && rep.ShopGetResult.ShopGetData != null)
                {
                   strShopID = rep.ShopGetResult.ShopGetData.ShopId;
                }

                // This writes into the caller's request object, so the caller sees ShopId changed
                // after the call.
                request.ShopId = DataConvert.ToLong(strShopID);

                #endregion

                // A second GetAuthCode() call supplies the code for the classification request
                // itself.
                return client.Execute<GetItemClassifyListResponse>(request, client.GetAuthCode());

            }
            return null;

        }

        #endregion

        #region  -- 上传图片类：  image.upload --

        /// <summary>
        /// 上传图片；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public ImageUploadResponse UploadImage(ImageUploadRequest request, int shopID)
        {
            // Same create-then-execute pattern; the upload request is passed on unchanged.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                return client.Execute<ImageUploadResponse>(request, client.GetAuthCode());
            }
            return null;
        }

        #endregion

        #region  -- item.add --

        /// <summary>
        /// 添加商品:
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public AddItemResponse AddItem(AddItemRequest request, int shopID)
        {
            // Returns null both when no client exists and when Execute itself returns null, so
            // callers cannot tell the two cases apart from the result.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                return client.Execute<AddItemResponse>(request, client.GetAuthCode());
            }
            return null;
        }

        #endregion

        #region  -- item.update --

        /// <summary>
        /// 修改商品；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public UpdateItemResponse UpdateItem(UpdateItemRequest request, int shopID)
        {
            // Update follows the add pattern: one client, one Execute, no retries here.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                return client.Execute<UpdateItemResponse>(request, client.GetAuthCode());
            }
            return null;
        }

        #endregion

        #region  --  item.get --

        /// <summary>
        /// 获得单个商品的信息；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public MGJSDK.Response.Order.ItemGetResponse ItemGet(MGJSDK.Request.Order.ItemGetRequest request, int shopID)
        {
            // Uses the item request and response types from the Order namespaces, not the Item
            // ones imported above.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                return client.Execute<MGJSDK.Response.Order.ItemGetResponse>(request, client.GetAuthCode());
            }
            return null;
        }

        #endregion

        #region  --  item.shop.seller.brand.get --

        /// <summary>
        /// 获取店铺卖家品牌信息；

        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopID"></param>
        /// <returns></returns>
        public GetXDShopSellerBrandResponse GetXDShopSellerBrand(GetXDShopSellerBrandRequest request, int shopID)
        {
            // Brand lookup uses the same single-call path as the other wrappers.
            MgjXdClients.MgjApiClient client = MgjXdClientFactories.ApiClientFactory.CreateClient(shopID);
            if (client != null)
            {
                return client.Execute<GetXDShopSellerBrandResponse>(request, client.GetAuthCode());
            }
            return null;
        }

        #endregion

        #endregion
    }
}
