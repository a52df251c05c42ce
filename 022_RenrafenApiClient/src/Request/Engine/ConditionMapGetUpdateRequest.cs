/*
 * Incremental condition-map request. It adds nothing to its generic base except Op, and responses
 * are typed GetConditionMapListResponse.
 */
using Renrafen.ApiClient.Response.Engine;
namespace Renrafen.ApiClient.Request.Engine
{
	/// <summary>
	/// 获取增量条件处理引擎表请求API
	/// </summary>
	public class ConditionMapGetUpdateRequest : BaseGetUpdateRequest<GetConditionMapListResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public ConditionMapGetUpdateRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Engine.ConditionMap.GetUpdate";
		}
	}
}
