/*
 * Forwards Paipai deal calls to an injected IAPIPaipaiDealService with the request and shop id
 * unchanged, returning each Open.Paipai response as is. The calls cover deal detail, seller
 * search, leave words, refund detail, consignment and seller notes. The only state is the service
 * reference, and calls can come in any order.
 */
using Open.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiDeal : IAPIPaipaiDeal
    {
        IAPIPaipaiDealService _service = null;
        public APIPaipaiDeal(IAPIPaipaiDealService service)
        {
            _service = service;
        }
        public DealDetailResponse GetDealDetail(DealDetailRequest request, int shopId)
        {
            return _service.GetDealDetail(request, shopId);
        }

        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, int shopId)
        {
            return _service.SellerSearchDealList(request, shopId);
        }

        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, int shopId)
        {
            return _service.SellerGetLeaveWordFromDeal(request, shopId);
        }

        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, int shopId)
        {
            return _service.GetDealRefundDetailInfo(request, shopId);
        }

        /// <summary>
        /// Despite the Get prefix, it takes a SellerConsignDealItemRequest and returns that call's
        /// response, forwarded like the others.
        /// </summary>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, int shopId)
        {
            return _service.GetSellerConsignDealItemResponse(request, shopId);
        }

        /// <summary>
        /// The seller-note change is a write, forwarded without confirmation or retry.
        /// </summary>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, int shopId)
        {
            return _service.ModifySellerNote(request, shopId);
        }
    }
}
