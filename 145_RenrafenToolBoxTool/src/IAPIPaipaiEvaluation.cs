/*
 * Contract for querying a Paipai order's evaluation information through the evaluate.evaluateDeal
 * call, scoped to a given shop id.
 */
using System;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPIPaipaiEvaluation
    {
        #region===评价管理===

        /// <summary>
        /// 查询订单的评价信息 
        /// evaluate.evaluateDeal
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="shopId">拍拍店铺ID</param>
        /// <returns>请求响应状态</returns>
        Open.Paipai.Response.EvaluateDealResponse GetDealDetail(Open.Paipai.Request.EvaluateDealRequest request, Int32 shopId);

        #endregion
    }
}
