/*
 * Declares the calls for Taobao logistics through the Top.Api SDK: checking whether an address is
 * reachable, querying and cancelling logistics orders, and reading and adding delivery templates.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Entity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// Every method takes a Top.Api request object plus an int shopId and returns the SDK's
    /// matching response type, so callers build and fill the request themselves and pass the shop
    /// id alongside it; the interface also inherits the members of IServiceBase.
    /// </summary>
    interface IAPITaobaoWuliuService : IServiceBase
    {
        /// <summary>
        /// 淘宝物流发货申请-【自动检阅物流公司是否可到达】
        /// </summary>
        LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId);

        /// <summary>
        /// 查询面单信息对象
        /// </summary>
        WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId);

        /// <summary>
        /// 取消面单对象
        /// </summary>
        WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId);

        /// <summary>
        /// 查询自定义面单模版
        /// </summary>
        DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId);

        /// <summary>
        /// 添加自定义面单模版
        /// </summary>
        DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId);
    }

}
