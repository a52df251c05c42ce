/*
 * Exposes Taobao logistics calls through IAPITaobaoWuliu, passing each request and user id
 * unchanged to the ILogisticsService given at construction and returning its response without
 * checks or error handling.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
namespace LogisticsApiBridge {

    internal class TaobaoLogisticsAdapter : IAPITaobaoWuliu {
        /// <summary>
        /// Set only in the constructor; every method dereferences it, so it must be non-null.
        /// </summary>
        private App.Logistics.Service.ILogisticsService logisticsService;
        public TaobaoLogisticsAdapter(App.Logistics.Service.ILogisticsService service) {
            logisticsService = null;
            logisticsService = service;
        }
        public LogisticsAddressReachableResponse LogisticsAddressReachable
        (LogisticsAddressReachableRequest request, int userId) {
            return logisticsService.LogisticsAddressReachable(request, userId);
        }
        public WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int userId) {
            return logisticsService.WlbWlborderGet(request, userId);
        }
        public WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int userId) {
            return logisticsService.WlbOrderCancel(request, userId);
        }
        /// <summary>
        /// WlbTemplateGet and WlbTemplateAdd carry delivery template request and response types;
        /// the names are kept as the service uses them.
        /// </summary>
        public DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int userId) {
            return logisticsService.WlbTemplateGet(request, userId);
        }
        public DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int userId) {
            return logisticsService.WlbTemplateAdd(request, userId);
        }
    }
}
