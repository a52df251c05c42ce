using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Ship
{
	///<summary>
	/// API单页返回数据
	///</summary>
	[Serializable()]
	public class GetSysSysShipCompanyListResponse : BaseGetResponse<SysSysShipCompanyDTO>
	{
	}
}
