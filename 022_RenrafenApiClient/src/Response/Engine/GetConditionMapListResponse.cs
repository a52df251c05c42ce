using System;
using System.Xml.Serialization;
namespace Renrafen.ApiClient.Response.Engine
{
	///<summary>
	/// API单页返回数据
	///</summary>
	[Serializable()]
	public class GetConditionMapListResponse : BaseGetResponse<ConditionMapDTO>
	{
	}
}
