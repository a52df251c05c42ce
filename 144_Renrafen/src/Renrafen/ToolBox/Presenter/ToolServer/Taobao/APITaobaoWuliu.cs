/*
 * Forwards Taobao logistics calls to the IAPITaobaoWuliuService from the constructor: address
 * reachability, logistics order get and cancel, and delivery template get and add. Each response
 * is returned unchanged.
 */
using Top.Api.Util;

using Top.Api;
using Top.Api.Response;
using Top.Api.Request;

using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    internal class APITaobaoWuliu: IAPITaobaoWuliu
    {
        /// <summary>
        /// Assigned once in the constructor with no null check, so a missing service fails on first
        /// use.
        /// </summary>
        private IAPITaobaoWuliuService _aPITaobaoWuliuService = null;

        public APITaobaoWuliu(IAPITaobaoWuliuService aPITaobaoWuliuService)
        {
            _aPITaobaoWuliuService = aPITaobaoWuliuService;
        }

        #region IAPITaobaoWuliu 成员

        public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.LogisticsAddressReachable(request, shopId);
        }

        public WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbWlborderGet(request, shopId);
        }

        /// <summary>
        /// Cancel is a single forwarded call with no retry or state change here.
        /// </summary>
        public WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbOrderCancel(request, shopId);
        }

        /// <summary>
        /// WlbTemplateGet and WlbTemplateAdd carry Wlb in their names but take DeliveryTemplate
        /// requests, which pass through unchanged.
        /// </summary>
        public DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbTemplateGet(request, shopId);
        }

        public DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId)
        {
            return _aPITaobaoWuliuService.WlbTemplateAdd(request, shopId);
        }

        #endregion
    }
}
