/*
 * Sends logistics requests for one shop to the Taobao TOP API: address reachability, plus Cainiao
 * warehouse orders and delivery templates. Every method builds its client with
 * DefaultTopClientExtendFactory.GetTopClientByBt(shopId), so all calls here go through the gateway
 * handler with the encoded shop session. Each returns the typed response from ExecuteWithRetry
 * unchanged.
 */
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Business.Service.ToolServer.Taobao;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
	/// <summary>
	/// 物流API
	/// </summary>
	class APITaobaoWuliuService : IAPITaobaoWuliuService
	{
		/// <summary>
		/// 百川接口
		/// 物流可达性查询(网点信息)
		/// </summary>
		/// <param name="request">参数类</param>
		/// <param name="shopId">店铺ID</param>
		/// <returns></returns>
		public LogisticsAddressReachableResponse LogisticsAddressReachable(LogisticsAddressReachableRequest request, int shopId)
		{
			// GetTopClientByBt(shopId) asks for neither read nor write rights when fetching the
			// shop context, and passes needTransJST and isPic as true.
			DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
			return conn.ExecuteWithRetry(request);
		}
		#region 菜鸟WMS

		/// <summary>
		/// 菜鸟百川接口
		/// 查询物流订单信息
		/// </summary>
		/// <param name="request">参数类</param>
		/// <param name="shopId">店铺Id</param>
		/// <returns></returns>
		public WlbWlborderGetResponse WlbWlborderGet(WlbWlborderGetRequest request, int shopId)
		{
			DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
			return conn.ExecuteWithRetry(request);
		}

		/// <summary>
		/// 菜鸟百川接口
		/// 取消物流订单
		/// </summary>
		/// <param name="request">参数类</param>
		/// <param name="shopId">店铺Id</param>
		/// <returns></returns>
		public WlbOrderCancelResponse WlbOrderCancel(WlbOrderCancelRequest request, int shopId)
		{
			// The response is not inspected here, so a failed cancel shows only in the returned
			// error fields.
			DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
			return conn.ExecuteWithRetry(request);
		}

		/// <summary>
		/// 菜鸟百川接口
		/// 查询物流模板内容
		/// </summary>
		/// <param name="request">参数类</param>
		/// <param name="shopId">店铺ID</param>
		/// <returns></returns>
		public DeliveryTemplateGetResponse WlbTemplateGet(DeliveryTemplateGetRequest request, int shopId)
		{
			DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
			return conn.ExecuteWithRetry(request);
		}

		/// <summary>
		/// 菜鸟百川接口
		/// 增加物流模板
		/// </summary>
		/// <param name="request">参数类</param>
		/// <param name="shopId">店铺ID</param>
		/// <returns></returns>
		public DeliveryTemplateAddResponse WlbTemplateAdd(DeliveryTemplateAddRequest request, int shopId)
		{
			DefaultTopClientExtend conn = DefaultTopClientExtendFactory.GetTopClientByBt(shopId);
			return conn.ExecuteWithRetry(request);
		}
		#endregion
	}
}
