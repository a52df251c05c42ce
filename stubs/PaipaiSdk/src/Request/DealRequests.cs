// Stand-in for the Paipai open-platform SDK (Open.Paipai.Request): the deal (order) and evaluation calls' requests.
namespace Open.Paipai.Request
{
    public class DealDetailRequest
    {
        public long? SellerUin { get; set; }

        public string DealCode { get; set; }
    }

    public class SellerSearchDealListRequest
    {
        public long? SellerUin { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }
    }

    public class SellerGetLeaveWordFromDealRequest
    {
        public long? SellerUin { get; set; }

        public string DealCode { get; set; }
    }

    public class GetDealRefundDetailInfoRequest
    {
        public long? UserUin { get; set; }

        public string DealCode { get; set; }
    }

    /// <summary>
    /// Records that the deal's goods were sent, with the carrier and its waybill number.
    /// </summary>
    public class SellerConsignDealItemRequest
    {
        public long? SellerUin { get; set; }

        public string DealCode { get; set; }

        public string LogisticsName { get; set; }

        public string LogisticsCode { get; set; }
    }

    public class ModifySellerNoteRequest
    {
        public long? SellerUin { get; set; }

        public string DealCode { get; set; }

        public string Note { get; set; }
    }

    /// <summary>
    /// The seller's evaluation of the buyer of a deal: EvalLevel 1 good, 2 neutral, 3 bad.
    /// </summary>
    public class EvaluateDealRequest
    {
        public long? SellerUin { get; set; }

        public string DealCode { get; set; }

        public int EvalLevel { get; set; }

        public string Content { get; set; }
    }
}
