/*
 * Adapts a deal-evaluation lookup to the Renrafen.ToolBox.Tool.IAPIPaipaiEvaluation interface. It
 * forwards each call unchanged to an App.PaipaiEvaluation.IEvaluationService supplied at
 * construction, and keeps no state other than that reference.
 */
namespace PaipaiEvaluation
{
    internal class PaipaiEvaluationService : Renrafen.ToolBox.Tool.IAPIPaipaiEvaluation
    {
        private App.PaipaiEvaluation.IEvaluationService evaluationService;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  PaipaiEvaluationService(App.PaipaiEvaluation.IEvaluationService service)
        {
            this.evaluationService = null;
            this.evaluationService = service;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Open.Paipai.Response.EvaluateDealResponse GetDealDetail(Open.Paipai.Request.EvaluateDealRequest request, int shopId)
        {
            // The request and shop id pass through as given. A null service from the constructor
            // surfaces here as a NullReferenceException, not at construction.
            return this.evaluationService.GetDealDetail(request, shopId);
        }
    }
}
