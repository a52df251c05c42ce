/*
 * Service contract for Paipai deal calls: deal detail, seller deal search, buyer leave-words,
 * refund detail, consigning a deal item and editing the seller note. Each call takes its request
 * object plus shopId and returns the matching response type.
 */
using Renrafen.ToolBox.Common;

namespace PaipaiDealApi
{
    /// <summary>
    /// The contract of DealService, as its callers use it.
    /// </summary>
    internal interface IPaipaiDealService : Renrafen.ToolBox.Common.IServiceBase
    {
        Open.Paipai.Response.DealDetailResponse GetDealDetail(Open.Paipai.Request.DealDetailRequest request, int shopId);
        Open.Paipai.Response.SellerSearchDealListResponse SellerSearchDealList(Open.Paipai.Request.SellerSearchDealListRequest request, int shopId);
        Open.Paipai.Response.SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(Open.Paipai.Request.SellerGetLeaveWordFromDealRequest request, int shopId);
        Open.Paipai.Response.GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(Open.Paipai.Request.GetDealRefundDetailInfoRequest request, int shopId);
        /// <summary>
        /// Consigns a deal item, despite the Get prefix; it returns SellerConsignDealItemResponse.
        /// </summary>
        Open.Paipai.Response.SellerConsignDealItemResponse GetSellerConsignDealItemResponse(Open.Paipai.Request.SellerConsignDealItemRequest request, int shopId);
        Open.Paipai.Response.ModifySellerNoteResponse ModifySellerNote(Open.Paipai.Request.ModifySellerNoteRequest request, int shopId);
    }
}
