// Stand-in for the Paipai open-platform SDK (Open.Paipai.Business): the evaluation call, answered from the local store.
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai.Tool;

namespace Open.Paipai.Business
{
    /// <summary>
    /// The seller's evaluation of a deal's buyer, written into the deal (DealInfo.EvalLevel and
    /// EvalContent); a deal is evaluated once.
    /// </summary>
    public class Evaluation
    {
        /// <summary>
        /// 评价订单
        /// </summary>
        public EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, PaiPaiToken token)
        {
            EvaluateDealResponse response = new EvaluateDealResponse();
            lock (PaipaiStore.SyncRoot)
            {
                if (request == null)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "request不能为空");
                }
                DealInfo deal = Deal.LoadOwn(response, token, request.SellerUin, request.DealCode);
                if (deal == null)
                {
                    return response;
                }
                if (request.EvalLevel < 1 || request.EvalLevel > 3)
                {
                    return ResponseTool.Fail(response, ResponseTool.ParamError, "EvalLevel必须是1（好评）、2（中评）或3（差评）");
                }
                if (deal.EvalLevel.HasValue)
                {
                    return ResponseTool.Fail(response, ResponseTool.AlreadyExists, "订单已评价：" + deal.DealCode);
                }
                deal.EvalLevel = request.EvalLevel;
                deal.EvalContent = request.Content ?? string.Empty;
                Deal.Save(deal);
                return ResponseTool.Done(response);
            }
        }
    }
}
