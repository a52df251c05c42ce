/*
 * Typed list response whose items deserialize as SysSysInfoDTO; its body is empty, so all behavior
 * comes from BaseGetResponse.
 */
using System;
using Renrafen.ApiClient.Response;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Platform
{
	[Serializable]
	public class GetSysSysInfoListResponse : BaseGetResponse<SysSysInfoDTO> { }
}
