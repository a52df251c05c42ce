/*
 * Incremental counterpart of the size-group request. It has the same response type,
 * SizeGroupListGetResponse, but is built on BaseGetUpdateRequest with Op ending in "GetUpdate".
 */
using Renrafen.ApiClient.Response.Size;
namespace Renrafen.ApiClient.Request.Size
{
	/// <summary>
	/// 获取增量标准尺码组列表请求API
	/// </summary>
	public class SizeGroupListGetUpdateRequest : BaseGetUpdateRequest<SizeGroupListGetResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public SizeGroupListGetUpdateRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Size.SizeGroup.GetUpdate";
		}
	}
}
