/*
 * Service contract with one call that takes an Open.Paipai EvaluateDealRequest plus an int and
 * returns its response.
 */
namespace App.PaipaiEvaluation
{
    using Open.Paipai.Request;
    using Open.Paipai.Response;
    using Renrafen.ToolBox.Common;

    internal interface IEvaluationService : IServiceBase
    {
        EvaluateDealResponse GetDealDetail(EvaluateDealRequest p0, int p1);
    }
}
