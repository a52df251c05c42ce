/*
 * Declares Taobao logistics calls through Top.Api types, each given a request and a shopId,
 * covering address reachability, Wlb orders and delivery templates.
 */
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Tool
{
    public interface IAPITaobaoWuliu
    {
        LogisticsAddressReachableResponse LogisticsAddressReachable(
            LogisticsAddressReachableRequest request, int shopId);

        WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId);

        WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId);

        /// <summary>
        /// Despite the Wlb prefix, this method and WlbTemplateAdd take the DeliveryTemplate request
        /// types.
        /// </summary>
        DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId);

        DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId);
    }
}
