/*
 * Incremental request for the print-template label entries of shipping companies. It sets Op, and
 * its generic base fixes the response type GetSysShipTemplateLableListResponse.
 */
using Renrafen.ApiClient.Response.Ship;
namespace Renrafen.ApiClient.Request.Ship
{
	/// <summary>
	/// 获取增量快递公司快递单打印模板标记列表请求API
	/// </summary>
	public class ShipTemplateLableGetUpdateRequest : BaseGetUpdateRequest<GetSysShipTemplateLableListResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public ShipTemplateLableGetUpdateRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Ship.ShipTemplateLable.GetUpdate";
		}
	}
}
