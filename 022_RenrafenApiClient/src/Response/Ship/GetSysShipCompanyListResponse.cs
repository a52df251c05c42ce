/*
 * Typed list response whose items deserialize as SysShipCompanyDTO; its body is empty, so all
 * behavior comes from BaseGetResponse.
 */
using System;
using Renrafen.ApiClient.Response;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Ship
{
	[Serializable]
	public class GetSysShipCompanyListResponse : BaseGetResponse<SysShipCompanyDTO> { }
}
