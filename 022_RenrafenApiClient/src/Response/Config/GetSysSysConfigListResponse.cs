/*
 * Typed list response whose items deserialize as SysSysConfigDTO; its body is empty, so all
 * behavior comes from BaseGetResponse.
 */
using System;
using Renrafen.ApiClient.Response;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Config
{
	[Serializable]
	public class GetSysSysConfigListResponse : BaseGetResponse<SysSysConfigDTO> { }
}
