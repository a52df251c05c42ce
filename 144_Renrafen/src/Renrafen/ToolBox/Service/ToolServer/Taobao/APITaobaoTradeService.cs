/*
 * Sends shipping and order updates for one shop's trades to the Taobao TOP API: dummy, offline and
 * online dispatch, memo changes and adding a rating. Every method builds a client with
 * DefaultTopClientExtendFactory.GetTopClient(shopId, false), hands the request to ExecuteWithRetry
 * and returns the typed response untouched. Callers must therefore read its error fields
 * themselves. Unlike the item and picture services, there is no gateway variant here.
 */
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 接口类
    /// </summary>
    class APITaobaoTradeService : IAPITaobaoTradeService
    {
        #region IAPITaobaoTradeService 成员

        public LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId)
        {
            // With shopId 0, or a shop that is missing or whose Sysid is not 1, no session is
            // attached and the request is sent with the app credentials alone.
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        public LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 更新订单备注
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId)
        {
            // Same per-call client pattern as the dispatch methods; the memo text travels entirely
            // inside the request object.
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }

        /// <summary>
        /// 增加评价
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId)
        {
            DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClient(shopId, false);
            return conn.ExecuteWithRetry(request);
        }
        #endregion
    }
}
