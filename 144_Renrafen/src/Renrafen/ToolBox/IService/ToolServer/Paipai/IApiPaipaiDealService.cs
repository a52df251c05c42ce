/*
 * Declares deal calls that each take a typed Open.Paipai request together with a shopId and return
 * the matching response type.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiDealService : IServiceBase
    {
        DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId);

        SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId);

        SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId);
     
        GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId);

        /// <summary>
        /// 卖家部分发货
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId);

        /// <summary>
        /// 修改订单中的商家备忘录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId);

    }

}
