/*
 * Size-group list request built on BaseGetRequest. It sets Op to "Renrafen.Sop.Size.SizeGroup.Get"
 * and expects SizeGroupListGetResponse.
 */
using Renrafen.ApiClient.Response.Size;
namespace Renrafen.ApiClient.Request.Size
{
	/// <summary>
	/// 获取标准尺码组列表请求API
	/// </summary>
	public class SizeGroupListGetRequest : BaseGetRequest<SizeGroupListGetResponse>
	{
		/// <summary>
		/// 生成api的请求
		/// </summary>
		public SizeGroupListGetRequest(string domainName)
			: base(domainName)
		{
			Op = "Renrafen.Sop.Size.SizeGroup.Get";
		}
	}
}
