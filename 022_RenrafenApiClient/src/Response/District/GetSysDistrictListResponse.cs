using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.District
{
	///<summary>
	/// API单页返回数据
	///</summary>
	[Serializable()]
	public class GetSysDistrictListResponse:BaseGetResponse<SysDistrictDTO>
	{
	}
}
