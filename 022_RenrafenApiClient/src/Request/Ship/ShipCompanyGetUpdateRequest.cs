/*
 * Incremental shipping-company request. It only sets Op and types its response as
 * GetSysShipCompanyListResponse.
 */
using Renrafen.ApiClient.Response.Ship;
namespace Renrafen.ApiClient.Request.Ship
{
	/// <summary>
	/// 获取增量快递公司列表请求API
	/// </summary>
	public class ShipCompanyGetUpdateRequest : BaseGetUpdateRequest<GetSysShipCompanyListResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public ShipCompanyGetUpdateRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Ship.ShipCompany.GetUpdate";
		}
	}
}
