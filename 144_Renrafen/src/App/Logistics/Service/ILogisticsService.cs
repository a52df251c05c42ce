/*
 * Declares logistics calls. Each one takes a Top.Api request object plus an int shopId and returns
 * the matching Top.Api response type.
 */
using Renrafen.ToolBox.Common;

namespace App.Logistics.Service
{
    /// <summary>
    /// The contract of WaybillService, as its callers use it.
    /// </summary>
    internal interface ILogisticsService : Renrafen.ToolBox.Common.IServiceBase
    {
        Top.Api.Response.LogisticsAddressReachableResponse LogisticsAddressReachable(Top.Api.Request.LogisticsAddressReachableRequest request, int shopId);
        Top.Api.Response.WlbWlborderGetResponse WlbWlborderGet(Top.Api.Request.WlbWlborderGetRequest request, int shopId);
        Top.Api.Response.WlbOrderCancelResponse WlbOrderCancel(Top.Api.Request.WlbOrderCancelRequest request, int shopId);
        /// <summary>
        /// WlbTemplateGet and WlbTemplateAdd use the DeliveryTemplate request and response types,
        /// not Wlb ones.
        /// </summary>
        Top.Api.Response.DeliveryTemplateGetResponse WlbTemplateGet(Top.Api.Request.DeliveryTemplateGetRequest request, int shopId);
        Top.Api.Response.DeliveryTemplateAddResponse WlbTemplateAdd(Top.Api.Request.DeliveryTemplateAddRequest request, int shopId);
    }
}
