/*
 * Passes logistics and waybill requests for a shop through to the shop API: address reachability,
 * logistics order lookup and cancel, and delivery template get and add. Every method creates a new
 * ShopClient for the given shop id with ClientFactory.CreateShopClient and posts the request with
 * PostWebRequest, typed to the matching response class. Nothing is cached between calls, so each
 * request builds its client again. Requests and responses pass through unchanged, and this class
 * does no validation or error handling of its own.
 */
using Renrafen.ToolBox.DbEntity;
using Top.Api.Response;
using Top.Api.Domain;
using Renrafen.ToolBox.Tool;
using Top.Api;
using Renrafen.ToolBox.Common;
using ShopClients;
using ShopApi;
using App.Logistics.Service;

namespace WaybillBridge
{
    /// <summary>
    /// 物流服务类
    /// </summary>
    internal class WaybillService : ILogisticsService, IServiceBase
    {
        /// <summary>
        /// 物流地址是否可达
        /// </summary>
        public Top.Api.Response.LogisticsAddressReachableResponse LogisticsAddressReachable(Top.Api.Request.LogisticsAddressReachableRequest request, int shopId)
        {
            ShopClient tc = ClientFactory.CreateShopClient(shopId);
            // The generic argument fixes how the reply is read, so it has to match the request
            // class passed in.
            return tc.PostWebRequest<Top.Api.Response.LogisticsAddressReachableResponse>(request);
        }

        /// <summary>
        /// 云物流订单查询
        /// </summary>
        public Top.Api.Response.WlbWlborderGetResponse WlbWlborderGet(Top.Api.Request.WlbWlborderGetRequest request, int shopId)
        {
            ShopClient tc = ClientFactory.CreateShopClient(shopId);
            return tc.PostWebRequest<Top.Api.Response.WlbWlborderGetResponse>(request);
        }

        /// <summary>
        /// 菜鸟订单取消
        /// </summary>
        public Top.Api.Response.WlbOrderCancelResponse  WlbOrderCancel(Top.Api.Request.WlbOrderCancelRequest request, int shopId)
        {
            ShopClient tc = ClientFactory.CreateShopClient(shopId);
            return tc.PostWebRequest<Top.Api.Response.WlbOrderCancelResponse>(request);
        }

        /// <summary>
        /// 获取云物流电子面单模版
        /// </summary>
        public Top.Api.Response.DeliveryTemplateGetResponse WlbTemplateGet(Top.Api.Request.DeliveryTemplateGetRequest request, int shopId)
        {
            ShopClient tc = ClientFactory.CreateShopClient(shopId);
            return tc.PostWebRequest<Top.Api.Response.DeliveryTemplateGetResponse>(request);
        }

        /// <summary>
        /// 设置云物流电子面单模版
        /// </summary>
        public Top.Api.Response.DeliveryTemplateAddResponse  WlbTemplateAdd(Top.Api.Request.DeliveryTemplateAddRequest request, int shopId)
        {
            ShopClient tc = ClientFactory.CreateShopClient(shopId);
            return tc.PostWebRequest<Top.Api.Response.DeliveryTemplateAddResponse>(request);
        }
    }
}
