/*
 * Declares one call that sends an EvaluateDealRequest for a shop; the method is named
 * GetDealDetail.
 */
using Renrafen.ToolBox.Common;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiEvaluationService : IServiceBase
    {
        EvaluateDealResponse GetDealDetail(EvaluateDealRequest request, int shopId);
        
    }


}
