/*
 * Implements IAPIPaipaiDeal by handing each Open.Paipai request and the userId to a
 * PaipaiDealApi.IPaipaiDealService injected through the constructor, and returns its response
 * unchanged. The operations read deal details, search a seller's deal list, read leave words and
 * refund details for a deal, consign deal items and modify the seller note.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Api;

using Open.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;


namespace PaipaiDeals
{
    class PaipaiDealService : IAPIPaipaiDeal
    {
        private PaipaiDealApi.IPaipaiDealService _apiBase;

        public PaipaiDealService(PaipaiDealApi.IPaipaiDealService o)
        {
            _apiBase = null;
            _apiBase = o;
        }

        public DealDetailResponse GetDealDetail(DealDetailRequest o, int userId)
        {
            return _apiBase.GetDealDetail( o, userId);
        }

        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest o, int userId)
        {
            return _apiBase.SellerSearchDealList(o, userId);
        }

        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest o, int userId)
        {
            return _apiBase.SellerGetLeaveWordFromDeal(o, userId);
        }

        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest o, int userId)
        {
            return _apiBase.GetDealRefundDetailInfo(o, userId);
        }

        /// <summary>
        /// Despite the Get prefix and the Response suffix in its name, this forwards a
        /// SellerConsignDealItemRequest and returns the service's SellerConsignDealItemResponse.
        /// </summary>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest o, int userId)
        {
            return _apiBase.GetSellerConsignDealItemResponse(o, userId);
        }

        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest o, int userId)
        {
            return _apiBase.ModifySellerNote(o, userId);
        }
    }
}
