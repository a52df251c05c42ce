/*
 * Enum-item request built on BaseGetRequest rather than the GetUpdate base. It only sets Op and
 * expects GetSysSysEnumItemListResponse.
 */
using System;
using Renrafen.ApiClient.Response.Enum;
namespace Renrafen.ApiClient.Request.Enum
{
	/// <summary>
	/// 获取枚举值表请求API
	/// </summary>
	public class SysEnumItemGetRequest : BaseGetRequest<GetSysSysEnumItemListResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public SysEnumItemGetRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Enum.SysEnumItem.Get";
		}
	}
}
