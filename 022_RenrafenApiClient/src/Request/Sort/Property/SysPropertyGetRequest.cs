/*
 * System property-key list request. It sets Op to "Renrafen.Sop.Sort.Property.SysProperty.Get" and
 * types the response as GetSysSysPropertyListResponse.
 */
using Renrafen.ApiClient.Response.Sort.Property;
namespace Renrafen.ApiClient.Request.Sort.Property
{
	/// <summary>
	/// 获取系统商品属性Key列表请求API
	/// </summary>
	public class SysPropertyGetRequest : BaseGetRequest<GetSysSysPropertyListResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public SysPropertyGetRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Sort.Property.SysProperty.Get";
		}
	}
}
