using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.SortMapping
{
	/// <summary>
	/// API单页返回数值
	/// </summary>
	[Serializable()]
	public class GetSysPrdSortRelListResponse : BaseGetResponse<SysPrdSortRelDTO>
	{
	}
}
