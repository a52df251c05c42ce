/*
 * Passes a Paipai EvaluateDealRequest and shop id to an injected IAPIPaipaiEvaluationService
 * through a method named GetDealDetail, returning the EvaluateDealResponse unchanged.
 */
using Open.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiEvaluation : IAPIPaipaiEvaluation
    {
        /// <summary>
        /// Sole state, set by the constructor and used by the one method.
        /// </summary>
        IAPIPaipaiEvaluationService _service = null;
        public APIPaipaiEvaluation(IAPIPaipaiEvaluationService service)
        {
            _service = service;
        }

        public EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId)
        {
            return _service.GetDealDetail(request, shopId);
        }
    }
}
