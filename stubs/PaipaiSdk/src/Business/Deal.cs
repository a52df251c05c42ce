// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the deal (order) calls, answered from the local store.
using System.Collections.Generic;
using System.Linq;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;
using Open.Paipai.Util;

namespace Open.Paipai.Business
{
    /// <summary>
    /// The token's seller's deals, kept in deals/&lt;sellerUin&gt;/&lt;dealCode&gt;.json: read them,
    /// send the goods, change the seller's note.
    /// </summary>
    public class Deal
    {
        /// <summary>
        /// The state a deal gets once its goods were sent.
        /// </summary>
        internal const string ConsignedState = "Consigned";

        /// <summary>
        /// 订单详情
        /// </summary>
        public DealDetailResponse GetDealDetail(DealDetailRequest request, PaiPaiToken token)
        {
            // Each call takes the store lock, checks the token's seller and reads the deal file
            // named by the deal code. It fills in the deal's code and seller from the file name
            // and the token, and changes are written back to the same file. Sending goods sets the
            // state to consigned, and a second send fails.
            DealDetailResponse response = new DealDetailResponse();
            lock (PaipaiStore.SyncRoot)
            {
                DealInfo deal = request == null ? Missing(response) : LoadOwn(response, token, request.SellerUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                response.Deal = deal;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 卖家订单列表: one page of the seller's deals, ordered by deal code.
        /// </summary>
        public SellerSearchDealListResponse SellerSearchDealList(SellerSearchDealListRequest request, PaiPaiToken token)
        {
            SellerSearchDealListResponse response = new SellerSearchDealListResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (request == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "request不能为空");
                }
                if (!ResponseTool.CheckSeller(response, token, request.SellerUin))
                {
                    return response;
                }
                List<DealInfo> deals = JsonFile.ReadAll<DealInfo>(PaipaiStore.PathOf("deals", token.Uin.ToString()));
                int pageIndex = request.PageIndex < 1 ? 1 : request.PageIndex;
                int pageSize = request.PageSize < 1 ? 20 : request.PageSize;
                response.CountTotal = deals.Count;
                response.DealList = deals.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 订单留言
        /// </summary>
        public SellerGetLeaveWordFromDealResponse SellerGetLeaveWordFromDeal(SellerGetLeaveWordFromDealRequest request, PaiPaiToken token)
        {
            SellerGetLeaveWordFromDealResponse response = new SellerGetLeaveWordFromDealResponse();
            lock (PaipaiStore.SyncRoot)
            {
                DealInfo deal = request == null ? Missing(response) : LoadOwn(response, token, request.SellerUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                response.LeaveWordList = deal.LeaveWordList ?? new List<LeaveWord>();
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 退款详情: the buyer's refund request of the deal; a deal without one is an error.
        /// </summary>
        public GetDealRefundDetailInfoResponse GetDealRefundDetailInfo(GetDealRefundDetailInfoRequest request, PaiPaiToken token)
        {
            GetDealRefundDetailInfoResponse response = new GetDealRefundDetailInfoResponse();
            lock (PaipaiStore.SyncRoot)
            {
                DealInfo deal = request == null ? Missing(response) : LoadOwn(response, token, request.UserUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                if (deal.Refund == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.NotFound, "该订单没有退款：" + deal.DealCode);
                }
                response.Refund = deal.Refund;
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 发货: records carrier and waybill number; goods are sent once only.
        /// </summary>
        public SellerConsignDealItemResponse GetSellerConsignDealItemResponse(SellerConsignDealItemRequest request, PaiPaiToken token)
        {
            SellerConsignDealItemResponse response = new SellerConsignDealItemResponse();
            lock (PaipaiStore.SyncRoot)
            {
                DealInfo deal = request == null ? Missing(response) : LoadOwn(response, token, request.SellerUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                if (string.IsNullOrEmpty(request.LogisticsName) || string.IsNullOrEmpty(request.LogisticsCode))
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "LogisticsName和LogisticsCode不能为空");
                }
                if (deal.DealState == ConsignedState)
                {
                    return ResponseTool.Fail(response, ResponseTool.AlreadyExists, "订单已发货：" + deal.DealCode);
                }
                deal.LogisticsName = request.LogisticsName;
                deal.LogisticsCode = request.LogisticsCode;
                deal.DealState = ConsignedState;
                Save(deal);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// 修改卖家备注
        /// </summary>
        public ModifySellerNoteResponse ModifySellerNote(ModifySellerNoteRequest request, PaiPaiToken token)
        {
            ModifySellerNoteResponse response = new ModifySellerNoteResponse();
            lock (PaipaiStore.SyncRoot)
            {
                DealInfo deal = request == null ? Missing(response) : LoadOwn(response, token, request.SellerUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                deal.SellerNote = request.Note ?? string.Empty;
                Save(deal);
                return ResponseTool.Done(response);
            }
        }

        /// <summary>
        /// The seller's own deal, or null with the reply marked failed.
        /// </summary>
        internal static DealInfo LoadOwn(PaiPaiResponse response, PaiPaiToken token, long? sellerUin, string dealCode)
        {
            if (!ResponseTool.CheckSeller(response, token, sellerUin))
            {
                return null;
            }
            if (!JsonFile.IsSafeName(dealCode))
            {
                ResponseTool.Fail(response, ResponseTool.ParamError, "DealCode不能为空");
                return null;
            }
            DealInfo deal = JsonFile.Read<DealInfo>(PaipaiStore.PathOf("deals", token.Uin.ToString(), dealCode + ".json"));
            if (deal == null)
            {
                ResponseTool.Fail(response, ResponseTool.NotFound, "订单不存在：" + dealCode);
                return null;
            }
            // The file name is the deal's key; the record says whose it is.
            deal.DealCode = dealCode;
            deal.SellerUin = token.Uin;
            return deal;
        }

        internal static void Save(DealInfo deal)
        {
            JsonFile.Write(PaipaiStore.PathOf("deals", deal.SellerUin.ToString(), deal.DealCode + ".json"), deal);
        }

        private static DealInfo Missing(PaiPaiResponse response)
        {
            ResponseTool.Fail(response, ResponseTool.ParamError, "request不能为空");
            return null;
        }
    }
}
