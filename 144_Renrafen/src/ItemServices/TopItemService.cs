/*
 * Forwards item, image, inventory, on-sale, promotion and schema requests for one account to a
 * shop client and returns the typed response unchanged. Every method builds a fresh client on each
 * call and then runs Execute<T> with its response type. Methods up to GetUmpPromotion get the
 * client from ClientFactory.CreateClient(account_id, false), and the methods from ItemSellerGet
 * onward get it from ClientFactory.CreateShopClient(account_id). The class keeps no state between
 * calls, so its methods can be called in any order. Get is the only method that reads the
 * response, and it sends the request again while the error text reports a particular failure.
 */
using ShopApi;
using ShopClients;
using ItemApiServices;
using Renrafen.ToolBox.Common;
using System;
using System.Threading;
using Top.Api.Request;
using Top.Api.Response;

namespace ItemServices
{
    internal class TopItemService : ITopItemService, IServiceBase
    {
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int account_id)
        {
            // The client is created inside the method rather than held in a field, so each call
            // depends only on the account_id passed in.
            ShopClient service = ClientFactory.CreateClient(account_id, false);
            
            return service.Execute<ItemUpdateListingResponse>(request);
        }

        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemUpdateDelistingResponse>(request);
        }

        public ItemDeleteResponse Delete(ItemDeleteRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);
            
            return service.Execute<ItemDeleteResponse>(request);
        }

        public ItemAddResponse Add(ItemAddRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemAddResponse>(request);
        }

        /// <summary>
        /// For example, if the first two responses carry the phrase and the third does not, the
        /// request is sent three times, the thread sleeps 6 s in total, and the third response is
        /// returned.
        /// </summary>
        public ItemGetResponse Get(ItemGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            ItemGetResponse response = null;
            int errCount = 0;
            // The loop makes at most five attempts. If all five report the failure, errCount ends
            // at 5 and the fifth failing response is returned. The sleep also runs after the fifth
            // attempt, so the caller waits 15 s before getting that response.
            while (errCount < 5)
            {
                response = service.Execute<ItemGetResponse>(request);
                // Both ErrMsg and SubErrMsg are searched for the fixed Chinese phrase. Any other
                // error, or no error, ends the loop at once, and that response goes back to the
                // caller without a retry.
                if ((!string.IsNullOrEmpty(response.ErrMsg) && (response.ErrMsg.IndexOf("数据库连接失败", StringComparison.OrdinalIgnoreCase) >= 0)) || (!string.IsNullOrEmpty(response.SubErrMsg) && (response.SubErrMsg.IndexOf("数据库连接失败", StringComparison.OrdinalIgnoreCase) >= 0)))
                {
                    // 0xbb8 is 3000 milliseconds, so each retry blocks the calling thread for
                    // three seconds.
                    Thread.Sleep(0xbb8);
                    errCount++;
                }
                else
                {
                    break;
                }
            }
            return response;
        }

        public ItemUpdateResponse Update(ItemUpdateRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemUpdateResponse>(request);
        }

        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemImgUploadResponse>(request);
        }

        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemPropimgUploadResponse>(request);
        }

        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemsInventoryGetResponse>(request);
        }

        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<ItemsOnsaleGetResponse>(request);
        }

        public UmpPromotionGetResponse GetUmpPromotion(UmpPromotionGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateClient(account_id, false);

            return service.Execute<UmpPromotionGetResponse>(request);
        }

        /// <summary>
        /// From here on, every method gets its client from CreateShopClient(account_id) instead of
        /// CreateClient(account_id, false). Where a ByBt method shares a request type with an
        /// earlier method, such as AddByBt and Add, the factory call is the only difference.
        /// </summary>
        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemSellerGetResponse>(request);
        }

        /// <summary>
        /// Neither this method nor ItemIncrementUpdateSchemaGet has a CreateClient-based
        /// counterpart in this class. The request, here named o, goes to Execute as is.
        /// </summary>
        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest o, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemSchemaIncrementUpdateResponse>(o);
        }

        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemIncrementUpdateSchemaGetResponse>(request);
        }

        public ItemAddResponse AddByBt(ItemAddRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemAddResponse>(request);
        }

        public ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemUpdateResponse>(request);
        }

        public ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemImgUploadResponse>(request);
        }

        public ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemPropimgUploadResponse>(request);
        }

        public ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemsInventoryGetResponse>(request);
        }

        public ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemsOnsaleGetResponse>(request);
        }

        public ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemUpdateDelistingResponse>(request);
        }

        public ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemDeleteResponse>(request);
        }

        /// <summary>
        /// JointImg and JoinProImg also have no CreateClient-based counterpart. Like every method
        /// except Get, they return the response without checking its error fields.
        /// </summary>
        public ItemJointImgResponse JointImg(ItemJointImgRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemJointImgResponse>(request);
        }

        public ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int account_id)
        {
            ShopClient service = ClientFactory.CreateShopClient(account_id);

            return service.Execute<ItemJointPropimgResponse>(request);
        }
    }
}
