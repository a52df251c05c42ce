/*
 * Exposes the Taobao TOP API item operations for one shop. Each method builds a fresh
 * DefaultTopClientExtend from DefaultTopClientExtendFactory, passes the request to
 * ExecuteWithRetry and returns the typed response unchanged. Most methods use GetTopClient, which
 * attaches the shop's own session. ItemSellerGet, the schema calls, the ByBt methods and the
 * joint-image methods use GetTopClientByBt instead, which routes through the gateway handler with
 * an encoded session. No state is kept between calls. Only Get adds logic of its own: it repeats
 * the call while the response reports a temporary ban.
 */
using System;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 接口类
    /// </summary>
    class APITaobaoItemService : IAPITaobaoItemService
    {
        #region IAPITaobaoItemService 成员

        /// <summary>
        /// Passing false for useSysDefaut makes the factory attach the shop's session key when the
        /// shop exists with Sysid 1. For shopId 0 or an unknown shop, the call goes out with no
        /// session.
        /// </summary>
        public ItemUpdateListingResponse Listing(ItemUpdateListingRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemUpdateDelistingResponse Delisting(ItemUpdateDelistingRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemDeleteResponse Delete(ItemDeleteRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemAddResponse Add(ItemAddRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// Wraps ExecuteWithRetry in an outer loop for bans. A shop that stays banned costs five
        /// calls and five 3-second sleeps, about 15 seconds, before the last response is returned
        /// with its ban message intact.
        /// </summary>
        public ItemGetResponse Get(ItemGetRequest request, int shopId)
        {
            // One client serves every attempt, so the shop and session are resolved only once per
            // Get call.
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            int retryTimes = 0;
            ItemGetResponse response = null;
            while (retryTimes < 5)
            {
                response = conn.ExecuteWithRetry(request);
                // The ban text is searched for in both ErrMsg and SubErrMsg, ignoring case.
                // Success or any other error ends the loop at once and that response is returned.
                if ((!string.IsNullOrEmpty(response.ErrMsg) && response.ErrMsg.IndexOf("This ban will last for", StringComparison.OrdinalIgnoreCase) >= 0) || (!string.IsNullOrEmpty(response.SubErrMsg) && response.SubErrMsg.IndexOf("This ban will last for", StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    // Blocks the calling thread for 3 seconds between attempts.
                    System.Threading.Thread.Sleep(3000);
                    retryTimes++;
                }
                else
                {
                    break;
                }
            }
            // After five bans this is the fifth banned response rather than null, so callers must
            // still check its error fields.
            return response;
        }

        public ItemUpdateResponse Update(ItemUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemImgUploadResponse UploadImg(ItemImgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemPropimgUploadResponse UploadPropImg(ItemPropimgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemsInventoryGetResponse GetInventoryItemList(ItemsInventoryGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public ItemsOnsaleGetResponse GetOnsaleItemList(ItemsOnsaleGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public UmpPromotionGetResponse GetUmpPromotion(UmpPromotionGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// From here on the client comes from GetTopClientByBt(shopId), which uses
        /// NewTaobaoAppInfo's app key and secret and the gateway handler URL instead of
        /// TaobaoAppInfo's REST URL.
        /// </summary>
        public ItemSellerGetResponse ItemSellerGet(ItemSellerGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemSchemaIncrementUpdateResponse ItemSchemaIncrementUpdate(ItemSchemaIncrementUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemIncrementUpdateSchemaGetResponse ItemIncrementUpdateSchemaGet(ItemIncrementUpdateSchemaGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// Takes the same request type as Add; the only difference is that it is sent through the
        /// GetTopClientByBt client.
        /// </summary>
        public ItemAddResponse AddByBt(ItemAddRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }
        public ItemUpdateResponse UpdateByBt(ItemUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemImgUploadResponse UploadImgByBt(ItemImgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemPropimgUploadResponse UploadPropImgByBt(ItemPropimgUploadRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);

        }

        public ItemsInventoryGetResponse GetInventoryItemListByBt(ItemsInventoryGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);

        }

        public ItemsOnsaleGetResponse GetOnsaleItemListByBt(ItemsOnsaleGetRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);

        }

        public ItemUpdateDelistingResponse DelistingByBt(ItemUpdateDelistingRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemDeleteResponse DeleteByBt(ItemDeleteRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }


        /// <summary>
        /// Like the other ByBt calls, it returns the response exactly as ExecuteWithRetry gives it,
        /// without the ban loop used by Get.
        /// </summary>
        public ItemJointImgResponse JointImg(ItemJointImgRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }

        public ItemJointPropimgResponse JoinProImg(ItemJointPropimgRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
            return conn.ExecuteWithRetry(request);
        }
        #endregion
    }
}
