/*
 * Forwards Taobao logistics send (dummy, offline, online), trade memo update and trade rate add
 * requests to the IAPITaobaoTradeService set in the constructor. Each response is returned
 * unchanged, and no state is kept.
 */
using Top.Api.Util;

using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    internal class APITaobaoTrade: IAPITaobaoTrade
    {
        /// <summary>
        /// Assigned once; a null service throws NullReferenceException on the first call.
        /// </summary>
        private IAPITaobaoTradeService _aPITaobaoTradeService = null;

        public APITaobaoTrade(IAPITaobaoTradeService aPITaobaoTradeService)
        {
            _aPITaobaoTradeService = aPITaobaoTradeService;
        }

        #region IAPITaobaoTrade 成员

        /// <summary>
        /// The three send methods differ only in request type; each maps to the service method of
        /// the same name.
        /// </summary>
        public LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int shopId)
        {
            return _aPITaobaoTradeService.SendDummy(request, shopId);
        }

        public LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int shopId)
        {
            return _aPITaobaoTradeService.SendOffline(request, shopId);
        }

        public LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int shopId)
        {
            return _aPITaobaoTradeService.SendOnline(request, shopId);
        }

        public TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int shopId)
        {
            return _aPITaobaoTradeService.MemoUpdate(request, shopId);
        }

        /// <summary>
        /// Each call is sent to the service once, with no retry here.
        /// </summary>
        public TraderateAddResponse RateAdd(TraderateAddRequest request, int shopId)
        {
            return _aPITaobaoTradeService.RateAdd(request, shopId);
        }

        #endregion
    }
}
