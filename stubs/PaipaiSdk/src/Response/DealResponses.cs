// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the deal (order) and evaluation calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    /// <summary>
    /// A deal as the store keeps it (deals/&lt;sellerUin&gt;/&lt;dealCode&gt;.json); TotalFee is in
    /// cents. Sending the goods sets DealState to "Consigned".
    /// </summary>
    public class DealInfo
    {
        public string DealCode { get; set; }

        public long SellerUin { get; set; }

        public long BuyerUin { get; set; }

        public string DealState { get; set; }

        public long TotalFee { get; set; }

        public string SellerNote { get; set; }

        public string LogisticsName { get; set; }

        public string LogisticsCode { get; set; }

        /// <summary>
        /// The seller's evaluation of the buyer (1 good, 2 neutral, 3 bad; null before it).
        /// </summary>
        public int? EvalLevel { get; set; }

        public string EvalContent { get; set; }

        public List<LeaveWord> LeaveWordList { get; set; }

        /// <summary>
        /// The buyer's refund request, null when there is none.
        /// </summary>
        public RefundInfo Refund { get; set; }
    }

    /// <summary>
    /// A message left on a deal.
    /// </summary>
    public class LeaveWord
    {
        public long Uin { get; set; }

        public string Content { get; set; }
    }

    public class RefundInfo
    {
        public string RefundState { get; set; }

        public long RefundFee { get; set; }

        public string Reason { get; set; }
    }

    public class DealDetailResponse : PaiPaiResponse
    {
        public DealInfo Deal { get; set; }
    }

    public class SellerSearchDealListResponse : PaiPaiResponse
    {
        public long CountTotal { get; set; }

        public List<DealInfo> DealList { get; set; }
    }

    public class SellerGetLeaveWordFromDealResponse : PaiPaiResponse
    {
        public List<LeaveWord> LeaveWordList { get; set; }
    }

    public class GetDealRefundDetailInfoResponse : PaiPaiResponse
    {
        public RefundInfo Refund { get; set; }
    }

    public class SellerConsignDealItemResponse : PaiPaiResponse
    {
    }

    public class ModifySellerNoteResponse : PaiPaiResponse
    {
    }

    public class EvaluateDealResponse : PaiPaiResponse
    {
    }
}
