/*
 * Exposes Taobao shipping and trade calls through IAPITaobaoTrade by forwarding each request and
 * user id unchanged to the ShipmentApiBase given at construction, returning its response as is.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
namespace TradeApiBridge {

    internal class TaobaoTradeAdapter : IAPITaobaoTrade {
        /// <summary>
        /// The one dependency behind all five methods, covering dummy, offline and online sends as
        /// well as memo updates and rate adds; it must be non-null before any call.
        /// </summary>
        private App.LogisticsServices.ShipmentApiBase shipmentApi;
        public TaobaoTradeAdapter(App.LogisticsServices.ShipmentApiBase api) {
            shipmentApi = null;
            shipmentApi = api;
        }
        public LogisticsDummySendResponse SendDummy(LogisticsDummySendRequest request, int userId) {
            return shipmentApi.SendDummy(request, userId);
        }
        public LogisticsOfflineSendResponse SendOffline(LogisticsOfflineSendRequest request, int userId) {
            return shipmentApi.SendOffline(request, userId);
        }
        public LogisticsOnlineSendResponse SendOnline(LogisticsOnlineSendRequest request, int userId) {
            return shipmentApi.SendOnline(request, userId);
        }
        public TradeMemoUpdateResponse MemoUpdate(TradeMemoUpdateRequest request, int userId) {
            return shipmentApi.MemoUpdate(request, userId);
        }
        public TraderateAddResponse RateAdd(TraderateAddRequest request, int userId) {
            return shipmentApi.RateAdd(request, userId);
        }
    }
}
